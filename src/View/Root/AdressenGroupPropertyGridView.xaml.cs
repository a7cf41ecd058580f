/*
 * Handles delete buttons for AdressenDiscountGrid: each click cancels the grid's open edit and
 * then executes the Telerik grid Delete command with the button's CommandParameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Root
{
	/// <summary>
	/// Interaction logic for AdressenGroupPropertyGridView.xaml
	/// </summary>
	public partial class AdressenGroupPropertyGridView : UserControl
	{
		public AdressenGroupPropertyGridView()
		{
			this.InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			this.AdressenDiscountGrid.CancelEdit();

			var clickedButton = e.Source as Button;

			if (clickedButton != null)
			{
				ICommand deleteCommand = RadGridViewCommands.Delete;

				if (deleteCommand != null)
				{
					// Called through ICommand, the routed command starts from the element with
					// keyboard focus, and the parameter is passed on unchanged.
					deleteCommand.Execute(clickedButton.CommandParameter);
				}
			}
		}
	}
}
