/*
 * Code-behind whose only logic is a delete-button handler: it cancels PropertyGridView's pending
 * edit and forwards the button's CommandParameter to RadGridViewCommands.Delete.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Root
{
	/// <summary>
	/// Interaction logic for Descriptoren_2_0ValuesCollectionGridView.xaml
	/// </summary>
	public partial class Descriptoren_2_0ValuesCollectionGridView : UserControl
	{
		public Descriptoren_2_0ValuesCollectionGridView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The parameter goes to Execute unchanged, so what is deleted depends entirely on what the
		/// button's CommandParameter holds, including null.
		/// </summary>
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			this.PropertyGridView.CancelEdit();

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
