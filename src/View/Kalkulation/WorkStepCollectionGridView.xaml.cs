/*
 * Code-behind for a grid whose buttons remove rows: a click cancels any pending edit in
 * PropertyGridView, then executes RadGridViewCommands.Delete.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Kalkulation
{
	/// <summary>
	/// Interaction logic for WorkStepCollectionGridView.xaml
	/// </summary>
	public partial class WorkStepCollectionGridView : UserControl
	{
		public WorkStepCollectionGridView()
		{
			this.InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			this.PropertyGridView.CancelEdit();

			// Uses the routed event's Source rather than sender; if the click did not come from a
			// Button, nothing is deleted.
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
