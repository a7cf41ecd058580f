/*
 * Lets buttons in the grid delete rows: a click discards any open edit in PropertyGridView, then
 * runs the grid's Delete command with the button's CommandParameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Kalkulation
{
	/// <summary>
	/// Interaction logic for WorkDependenciesCollectionGridView.xaml
	/// </summary>
	public partial class WorkDependenciesCollectionGridView : UserControl
	{
		public WorkDependenciesCollectionGridView()
		{
			this.InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// Cancels the edit first, so a half-edited row is dropped instead of committed before
			// deletion.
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
