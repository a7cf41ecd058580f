/*
 * Turns button clicks into row deletions in FertigungsneutraleDatenItemGrid: open edits are
 * cancelled first, then the Telerik Delete command runs with the button's parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Root
{
	/// <summary>
	/// Interaction logic for FertigungsneutraleDatenItemGridView.xaml
	/// </summary>
	public partial class FertigungsneutraleDatenItemGridView : UserControl
	{
		public FertigungsneutraleDatenItemGridView()
		{
			this.InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			this.FertigungsneutraleDatenItemGrid.CancelEdit();

			// e.Source is the element that raised the routed Click; if it is not a Button, the
			// handler stops after cancelling the edit.
			var clickedButton = e.Source as Button;

			if (clickedButton != null)
			{
				ICommand deleteCommand = RadGridViewCommands.Delete;

				if (deleteCommand != null)
				{
					deleteCommand.Execute(clickedButton.CommandParameter);
				}
			}
		}
	}
}
