/*
 * Code-behind for a XAML-defined control whose button click removes a grid entry through the
 * Telerik grid delete command.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für DocmanViewportsPropertyGridView.xaml
    /// </summary>
    public partial class DocmanViewportsPropertyGridView : UserControl
    {
        public DocmanViewportsPropertyGridView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Discards any in-progress edit in the grid first, so the entry is not deleted
            // mid-edit.
            this.PropertyGridView.CancelEdit();

            if (e.Source is Button button)
            {
                // Passes the button's CommandParameter as the delete target; if the Delete command
                // is null, nothing runs.
                RadGridViewCommands.Delete?.Execute(button.CommandParameter);
            }
        }
    }
}
