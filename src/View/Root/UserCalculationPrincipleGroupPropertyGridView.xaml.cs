/*
 * Gives a grid's delete buttons their behaviour: a click cancels any edit open in
 * AdressenDiscountGrid and then executes RadGridViewCommands.Delete with the button's
 * CommandParameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Root
{
    /// <summary>
    /// Interaction logic for UserCalculationPrincipleGroupPropertyGridView.xaml
    /// </summary>
    public partial class UserCalculationPrincipleGroupPropertyGridView : UserControl
    {
        public UserCalculationPrincipleGroupPropertyGridView()
        {
            this.InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Cancels on AdressenDiscountGrid even when the click's Source turns out not to be a
            // Button.
            this.AdressenDiscountGrid.CancelEdit();

            var clickedButton = e.Source as Button;

            if (clickedButton != null)
            {
                ICommand deleteCommand = RadGridViewCommands.Delete;

                if (deleteCommand != null)
                {
                    // Called through ICommand, so routing starts at the element that has keyboard
                    // focus.
                    deleteCommand.Execute(clickedButton.CommandParameter);
                }
            }
        }
    }
}
