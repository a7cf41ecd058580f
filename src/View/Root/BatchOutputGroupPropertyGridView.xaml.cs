/*
 * Wires row-delete buttons to BatchOutputGrid: a click abandons any edit in progress and raises
 * the grid's Delete command for the button's CommandParameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Root
{
	/// <summary>
	/// Interaction logic for BatchOutputGroupPropertyGridView.xaml
	/// </summary>
	public partial class BatchOutputGroupPropertyGridView : UserControl
	{
		public BatchOutputGroupPropertyGridView()
		{
			this.InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			this.BatchOutputGrid.CancelEdit();

			var clickedButton = e.Source as Button;

			if (clickedButton != null)
			{
				// Delete is a static command object supplied by Telerik; the null check only
				// guards the Execute call.
				ICommand deleteCommand = RadGridViewCommands.Delete;

				if (deleteCommand != null)
				{
					deleteCommand.Execute(clickedButton.CommandParameter);
				}
			}
		}
	}
}
