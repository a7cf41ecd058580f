/*
 * Turns key presses on a control into commands of a data context that implements ITreeKeyBindings.
 * Setting IsEnabled to true attaches a PreviewKeyDown handler. Unloaded removes it and a one-shot
 * Loaded handler puts it back. On each key press the current data context is checked. For a
 * RadTreeListView, the control itself must also have focus. The first matching key in a fixed
 * order then runs one command. After a successful paste the tree is refreshed. The key event is
 * never marked handled, so it still reaches the control afterwards.
 */
using imos.Base;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TreeListView;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.Behaviors
{
    public class TreeKeyBindingsBehavior
    {
        public static readonly DependencyProperty IsEnabled =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(TreeKeyBindingsBehavior),
                                                new PropertyMetadata(OnIsEnabledChanged));

        /// <summary>
        /// This can be any Control. The focus check and the refresh after paste apply only when it
        /// is a RadTreeListView.
        /// </summary>
        private readonly Control _control;

        public TreeKeyBindingsBehavior(Control control)
        {
            _control = control;
        }

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabled);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabled, value);
        }

        #region private methods

        private static void OnIsEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true creates a behavior. False leaves existing handlers in place.
            if (obj as Control is Control sourceControl && (bool)e.NewValue)
            {
                TreeKeyBindingsBehavior behavior = new TreeKeyBindingsBehavior(sourceControl);
                behavior.Attach();
            }
        }

        private void Attach()
        {
            _control.Unloaded += _control_Unloaded;
            _control.PreviewKeyDown += _control_KeyDown;
        }

        private void _control_Unloaded(object sender, RoutedEventArgs e)
        {
            _control.Unloaded -= _control_Unloaded;
            _control.PreviewKeyDown -= _control_KeyDown;
            _control.Loaded += _control_Loaded;
        }

        private void _control_Loaded(object sender, RoutedEventArgs e)
        {
            _control.Loaded -= _control_Loaded;
            Attach();
        }

        private void _control_KeyDown(object sender, KeyEventArgs e)
        {
            // The data context is read on every key press, so a changed or recycled context is
            // picked up without attaching again.
            if (_control.DataContext is ITreeKeyBindings)
            {
                // looking bindings defined in view models recycled data context (for DataTemplates)
                var dataContext = _control.DataContext as ITreeKeyBindings;
                if (!dataContext.IsKeyboardBindingsEnabled) { return; }
                // IsFocused is true only when the tree list itself holds focus, not a cell editor
                // inside it. So typing inside a cell does not trigger these commands.
                if (_control as RadTreeListView is RadTreeListView control && !control.IsFocused) { return; }
                // The keys are checked with Keyboard.IsKeyDown rather than e.Key. The first
                // matching branch wins, so Delete takes priority over every other binding.
                if (Keyboard.IsKeyDown(Key.Delete))
                {
                    dataContext.DeleteCommand();
                }
                else if (Keyboard.IsKeyDown(Key.Escape))
                {
                    dataContext.CutPasteEscCommand();
                }
                else if (Keyboard.IsKeyDown(Key.X) &&
                         Keyboard.Modifiers == ModifierKeys.Control)
                {
                    dataContext.CutCommand();
                }
                else if (Keyboard.IsKeyDown(Key.V) &&
                         Keyboard.Modifiers == ModifierKeys.Control)
                {
                    // The tree is refreshed only when PasteCommand reports success.
                    if (dataContext.PasteCommand())
                    {
                        // Paste
                        if (_control as RadTreeListView is RadTreeListView control2)
                        {
                            control2.Items.Refresh();
                            control2.UpdateLayout();
                        }
                    }
                }
                else if (Keyboard.IsKeyDown(Key.Multiply))
                {
                    // The numpad Multiply and Divide keys expand and collapse recursively. Plus
                    // and minus on both the main keyboard and the numpad act on a single level.
                    dataContext.ExpandRecursiveCommand();
                }
                else if (Keyboard.IsKeyDown(Key.Divide))
                {
                    dataContext.CollapseRecursiveCommand();
                }
                else if (Keyboard.IsKeyDown(Key.OemPlus) || Keyboard.IsKeyDown(Key.Add))
                {
                    dataContext.ExpandCommand();
                }
                else if (Keyboard.IsKeyDown(Key.OemMinus) || Keyboard.IsKeyDown(Key.Subtract))
                {
                    dataContext.CollapseCommand();
                }
            }
        }
        #endregion private methods
    }
}
