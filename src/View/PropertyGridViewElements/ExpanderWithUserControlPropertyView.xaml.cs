/*
 * Code-behind for a group row drawn as a RadExpander that hosts a user control. It stops GotFocus
 * from bubbling and cancels the header text's context menu when its group view model marks the
 * menu as not visible.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
	/// <summary>
	/// Code behind for <see cref="ExpanderWithUserControlPropertyView"/>
	/// Grid: |<see cref="RadExpander"/>|
	/// </summary>
	public partial class ExpanderWithUserControlPropertyView : UserControl
	{
		public ExpanderWithUserControlPropertyView()
		{
			InitializeComponent();
			this.GotFocus += ExpanderWithUserControlPropertyView_GotFocus;
		}

		void ExpanderWithUserControlPropertyView_GotFocus(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
		}
		private void TextBlock_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// A DataContext that does not cast to this view model type leaves the menu to open
			// normally.
			GroupWithUserControlPropertyViewModel propertyView = this.DataContext as GroupWithUserControlPropertyViewModel;
			if (propertyView != null)
			{
				if (propertyView.IsContextMenuNotVisible == true)
				{
					e.Handled = true;
				}
			}
		}
	}
}
