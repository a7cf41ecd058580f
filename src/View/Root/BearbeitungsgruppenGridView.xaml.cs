/*
 * Deletes rows from PropertyGridView through buttons: the click handler cancels edit mode, then
 * executes RadGridViewCommands.Delete with the clicked button's parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Root
{
	/// <summary>
	/// Interaction logic for BearbeitungsgruppenGridView.xaml
	/// </summary>
	public partial class BearbeitungsgruppenGridView : UserControl
	{
		public BearbeitungsgruppenGridView()
		{
			this.InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// Discards uncommitted cell values before deletion rather than committing them.
			this.PropertyGridView.CancelEdit();

			var clickedButton = e.Source as Button;

			// A click whose Source is not a Button is ignored.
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
