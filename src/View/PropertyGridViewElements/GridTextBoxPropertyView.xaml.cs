/*
 * Code-behind for a plain text box cell of the property grid. It stops GotFocus at this control
 * and detaches its handlers on unload. The bound view model decides whether the text box's context
 * menu may open.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for GridTextBoxPropertyView.xaml
    /// </summary>
    public partial class GridTextBoxPropertyView : UserControl
    {
        public GridTextBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += TextBoxPropertyView_GotFocus;
            Unloaded += UserControl_Unloaded;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= UserControl_Unloaded;
            GotFocus -= TextBoxPropertyView_GotFocus;
        }

        private void textBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var viewModel = DataContext as BasePropertyViewModel;
            if (viewModel != null)
            {
                // When the menu is allowed, the current text is first written to the bound
                // property, so the view model holds what was typed before any menu command runs.
                if (viewModel.ContextMenuVisibility)
                {
                    BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);

                    if (bindingExpression != null)
                        bindingExpression.UpdateSource();
                }
                else
                {
                    // Handling ContextMenuOpening keeps the menu from opening.
                    e.Handled = true;
                }
            }
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
