/*
 * Code-behind for a property-grid row with a label and two check boxes. It only stops GotFocus
 * from bubbling and passes the grid and the CheckBoxValue element to PropertyViewColumnWidths.
 */
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
	/// <summary>
	/// Code behind for <see cref="DoubleCheckBoxPropertyView"/>
	/// Grid: |<see cref="TextBlock"/>|<see cref="CheckBox"/>|<see cref="CheckBox"/>|
	/// </summary>
	public partial class DoubleCheckBoxPropertyView : UserControl
	{
		public DoubleCheckBoxPropertyView()
		{
			InitializeComponent();
			this.GotFocus += DoubleCheckBoxPropertyView_GotFocus;

			new PropertyViewColumnWidths().Init(this, doubleCheckBoxGrid, CheckBoxValue);
		}

		void DoubleCheckBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
		{
			// Marking GotFocus handled keeps focus changes inside this row from reaching handlers
			// further up the tree.
			e.Handled = true;
		}
	}
}
