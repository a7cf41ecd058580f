/*
 * Code-behind for a property-grid row that shows a label and a check box. It stops GotFocus from
 * bubbling, lets the view model suppress the context menu, and hands column-width handling to
 * PropertyViewColumnWidths. Handlers are attached on Loaded and detached on Unloaded.
 */
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
	/// <summary>
	/// Code behind for <see cref="CheckBoxPropertyView"/>
	/// Grid: |<see cref="TextBlock"/>|<see cref="CheckBox"/>|
	/// </summary>
	public partial class CheckBoxPropertyView : UserControl
	{
		public CheckBoxPropertyView()
		{
			InitializeComponent();
			// GotFocus is attached here and again in UserControl_Loaded, which detaches it first,
			// so the handler stays subscribed only once.
			this.GotFocus += CheckBoxPropertyView_GotFocus;	

			new PropertyViewColumnWidths().Init(this, checkBoxGrid, CheckBoxValue);
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			this.GotFocus -= CheckBoxPropertyView_GotFocus;
			this.ContextMenuOpening -= checkBox_ContextMenuOpening;
			// Unloaded also detaches itself, and the next Loaded attaches it again.
			this.Unloaded -= UserControl_Unloaded;
		}
		
		void CheckBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
		}

		private void checkBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
            WPFFramework.ViewModel.BasePropertyViewModel propertyView = this.DataContext as WPFFramework.ViewModel.BasePropertyViewModel;
			if (propertyView != null)
			{
				// Only an explicit false blocks the menu, while a missing or differently typed
				// DataContext lets it open.
				if (propertyView.ContextMenuVisibility == false)
				{
					e.Handled = true;
				}
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Each handler is removed before it is added, so repeated loads never stack duplicate
			// subscriptions.
			this.GotFocus -= CheckBoxPropertyView_GotFocus;
			this.ContextMenuOpening -= checkBox_ContextMenuOpening;
			this.Unloaded -= UserControl_Unloaded;

			this.GotFocus += CheckBoxPropertyView_GotFocus;
			this.ContextMenuOpening += checkBox_ContextMenuOpening;
			this.Unloaded += UserControl_Unloaded;
		}
	}
}
