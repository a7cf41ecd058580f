/*
 * Code-behind for a group row drawn as a Telerik RadExpander. It stops GotFocus from bubbling and
 * cancels the header text's context menu when the group view model asks for it hidden.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
	/// <summary>
	/// Code behind for <see cref="ExpanderPropertyView"/>
	/// Grid: |<see cref="RadExpander"/>|
	/// </summary>
	public partial class ExpanderPropertyView : UserControl
	{
		public ExpanderPropertyView()
		{
			InitializeComponent();
			this.GotFocus += ExpanderPropertyView_GotFocus;
		}

		void ExpanderPropertyView_GotFocus(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
		}

		private void TextBlock_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			GroupPropertyViewModel propertyView = this.DataContext as GroupPropertyViewModel;
			if (propertyView != null)
			{
				// The flag has the opposite meaning to ContextMenuVisibility in the other rows:
				// true here means the menu is suppressed.
				if (propertyView.IsContextMenuNotVisible == true)
				{
					e.Handled = true;
				}
			}
		}
	}
}
