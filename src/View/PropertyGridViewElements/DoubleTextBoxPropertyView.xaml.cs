/*
 * Code-behind for a property-grid row with two text boxes. It stops GotFocus from bubbling and
 * passes the grid and the TextBoxValue element to PropertyViewColumnWidths.
 */
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
	/// <summary>
	/// Code behind for <see cref="DoubleTextBoxPropertyView"/>
	/// Grid: |<see cref="TextBox"/>|<see cref="TextBox"/>|
	/// </summary>
	public partial class DoubleTextBoxPropertyView : UserControl
	{
		public DoubleTextBoxPropertyView()
		{
			InitializeComponent();
			this.GotFocus += DoubleTextBoxPropertyView_GotFocus;
			
			new PropertyViewColumnWidths().Init(this, doubleTextBoxGrid, TextBoxValue);
		}

		void DoubleTextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
		{
			// Marking GotFocus handled keeps focus changes inside this row from reaching handlers
			// further up the tree.
			e.Handled = true;
		}
	}
}
