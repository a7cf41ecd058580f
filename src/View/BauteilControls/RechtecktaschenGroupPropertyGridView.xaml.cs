/*
 * Code-behind whose click handler removes an item through the PropertyGridView by cancelling any
 * open edit there and then running the grid's Delete command with the clicked button's
 * CommandParameter.
 */
#region Imports

using ElementManagerControl.ViewModel;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

#endregion

namespace ElementManagerControl.View.BauteilControls
{
	/// <summary>
	/// Interaction logic for RechtecktaschenGroupPropertyGridView.xaml
	/// </summary>
	public partial class RechtecktaschenGroupPropertyGridView : UserControl
	{
		#region public methods

		public RechtecktaschenGroupPropertyGridView ( )
		{
			InitializeComponent();
		}

		#endregion

		#region private methods

		private void Button_Click ( object sender, RoutedEventArgs e )
		{
			// This runs on every click, so an open edit is dropped even when no delete follows.
			this.PropertyGridView.CancelEdit();
			// The routed source is used, not sender; a click whose source is not a Button deletes
			// nothing.
			Button button = e.Source as Button;
			if (button != null)
			{
                    ICommand deleteCommand = RadGridViewCommands.Delete;
                

                    if (deleteCommand != null)
                    {
                        deleteCommand.Execute(button.CommandParameter);
                    }
			}
		}

		#endregion
	}
}
