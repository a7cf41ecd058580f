/*
 * Makes the text box in a property grid row select all of its text whenever keyboard focus lands
 * in it. The constructor attaches the focus handlers. Loaded re-attaches them together with the
 * Unloaded and context-menu handlers without doubling them, and Unloaded detaches them again.
 * Before the context menu opens, the typed text is pushed to the view model, or the menu is
 * suppressed when the view model hides it.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für TextBoxPropertyView.xaml
    /// </summary>
    public partial class TextBoxPropertyView : UserControl
    {
        public TextBoxPropertyView()
        {
            InitializeComponent();
            // Registered with handledEventsToo set to true, so the text is still selected when an
            // inner element has already marked the focus event handled.
            this.AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
            this.GotFocus += TextBoxPropertyView_GotFocus;
            new PropertyViewColumnWidths().Init(this, this.textBoxGrid, this.TextBoxValue);
        }

        void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= UserControl_Unloaded;
            this.GotFocus -= TextBoxPropertyView_GotFocus;
            this.ContextMenuOpening -= textBox_ContextMenuOpening;
            // Removing with a new delegate works because delegates to the same static method
            // compare equal.
            this.RemoveHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText));
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            // Marking GotFocus handled stops this routed event from bubbling on to the elements
            // around this control.
            e.Handled = true;
        }

        private static void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            // Only a TextBox that itself received focus is affected; focus on any other child
            // leaves the selection as it is.
            var textBox = e.OriginalSource as TextBox;
            if (textBox != null)
                textBox.SelectAll();
        }

        private void textBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            BasePropertyViewModel context = DataContext as BasePropertyViewModel;
            if (context != null)
            {
                // When the view model hides the context menu, marking the event handled keeps the
                // menu from opening. A DataContext of another type lets the menu open without
                // pushing the text.
                if (context.ContextMenuVisibility)
                {
                    var bind = textBox.GetBindingExpression(TextBox.TextProperty);
                    if (bind != null)
                    {
                        // Writes the text typed so far into the bound source before the menu
                        // shows, so menu commands work on the edited value rather than the last
                        // committed one.
                        bind.UpdateSource();
                    }
                }
                else
                    e.Handled = true;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again each time the control re-enters the visual tree. Removing
            // every handler before adding it leaves exactly one subscription of each, including
            // the ones the constructor already attached.
            this.Unloaded -= UserControl_Unloaded;
            this.GotFocus -= TextBoxPropertyView_GotFocus;
            this.ContextMenuOpening -= textBox_ContextMenuOpening;
            this.RemoveHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText));
            this.AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
            this.Unloaded += UserControl_Unloaded;
            this.GotFocus += TextBoxPropertyView_GotFocus;
            this.ContextMenuOpening += textBox_ContextMenuOpening;
            // The value's rule hands the check on to the field's own rule, so it gets the field.
            ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = DataContext as BasePropertyViewModel };
        }

    }
}
