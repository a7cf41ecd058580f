/*
 * Code-behind for a property-grid row that holds a Telerik RadComboBox. It stops GotFocus from
 * bubbling, gives column widths to PropertyViewColumnWidths, and opens the combo box's context
 * menu itself at the mouse position when the view model allows it.
 */
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
	/// <summary>
	/// Code behind for <see cref="ComboBoxPropertyView"/>
	/// Grid: |<see cref="RadComboBox"/>|
	/// </summary>
	public partial class ComboBoxPropertyView : UserControl
	{
		public ComboBoxPropertyView()
		{
			InitializeComponent();
			this.GotFocus += ComboBoxPropertyView_GotFocus;
			
			new PropertyViewColumnWidths().Init(this, comboBoxGrid, ComboBoxValue);
		}

		void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
		}

		private void RadComboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			BasePropertyViewModel propertyView = this.DataContext as BasePropertyViewModel;
			if (propertyView == null)
			{
				return;
			}

			// The menu is placed relative to comboBox at the cursor. For example, a right-click at
			// (40, 12) inside the box opens the menu 40 right and 12 down from its top-left
			// corner.
			if (propertyView.ContextMenuVisibility == true)
            {
				if (!(sender is RadComboBox))
                {
					return;
                }

				ContextMenu comboBoxContextMenu = comboBox.ContextMenu;
				comboBoxContextMenu.PlacementTarget = comboBox;
				comboBoxContextMenu.Placement = PlacementMode.Relative;
				comboBoxContextMenu.HorizontalOffset = Mouse.GetPosition(comboBox).X;
				comboBoxContextMenu.VerticalOffset = Mouse.GetPosition(comboBox).Y;
				comboBoxContextMenu.IsOpen = true;				
			}
			// Reached both when the menu was opened above and when it is not allowed, so the
			// default opening never runs. The early returns leave the event unhandled.
			e.Handled = true;
		}
	}
}
