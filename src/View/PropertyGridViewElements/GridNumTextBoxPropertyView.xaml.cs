/*
 * Code-behind for a numeric text box cell of the property grid. When loaded, it hands the
 * validation rule a proxy carrying the bound field's flags and separators, so typed text is
 * checked against that field's settings. GotFocus stops at this control. An inner TextBox selects
 * all its text when it gains keyboard focus, and the mouse handler makes the first click only
 * focus the box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for GridNumTextBoxPropertyView.xaml
    /// </summary>
    public partial class GridNumTextBoxPropertyView : UserControl
    {
        public GridNumTextBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += TextBoxPropertyView_GotFocus;
            // Passing true subscribes for handled events too, so the select-all still runs after
            // another handler has marked the focus event handled.
            AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
            Loaded += UserControl_Loaded;
        }

        /// <summary>
        /// The value's rule checks the text against the field's flags, so it gets them with the field.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var field = DataContext as NumTextBoxPropertyViewModel;
            // With any other data context no proxy is set. A later Loaded builds a fresh proxy
            // that replaces the earlier one.
            if (field != null)
            {
                ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = field, IsInteger = field.IsInteger, IsEmptyValueValid = field.IsEmptyValueValid, IsZeroValueValid = field.IsZeroValueValid, SeparatorItems = field.SeparatorItems };
            }
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        #region Handlers
        private static void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                // Only a click on an unfocused box is consumed, so the select-all made on focus
                // survives that click.
                if (!textBox.IsKeyboardFocusWithin)
                {
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            var textBox = e.OriginalSource as TextBox;
            textBox?.SelectAll();
        }
        #endregion // Handlers
    }
}
