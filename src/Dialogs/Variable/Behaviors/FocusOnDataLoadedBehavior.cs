/*
 * Gives keyboard focus to a RadTreeListView each time it raises DataLoaded, including reloads
 * after the first. Setting IsEnabled to true creates an instance that holds the control. Unloaded
 * removes both handlers and adds a one-shot Loaded handler that attaches them again, so the
 * handlers are never doubled.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.TreeListView;

namespace ElementManagerControl.Dialogs.Variable.Behaviors
{
    public class FocusOnDataLoadedBehavior
    {
        /// <summary>
        /// Only a change to true on a RadTreeListView creates a behavior. False does nothing.
        /// </summary>
        public static readonly DependencyProperty IsEnabled =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(FocusOnDataLoadedBehavior),
                                                new PropertyMetadata(OnIsEnabledChanged));

        private readonly RadTreeListView _control;

        public FocusOnDataLoadedBehavior(RadTreeListView control)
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
            if (obj as RadTreeListView is RadTreeListView sourceControl && (bool)e.NewValue)
            {
                // The instance is not stored. The handlers registered on the control keep it
                // alive.
                FocusOnDataLoadedBehavior behavior = new FocusOnDataLoadedBehavior(sourceControl);
                behavior.Attach();
            }
        }

        /// <summary>
        /// Only DataLoaded is needed. Unloaded removes both handlers, and they are attached again
        /// when the control is loaded again.
        /// </summary>
        private void Attach()
        {
            _control.Unloaded += _control_Unloaded;
            _control.DataLoaded += _control_DataLoaded;
        }

        private void _control_Unloaded(object sender, RoutedEventArgs e)
        {
            _control.Unloaded -= _control_Unloaded;
            _control.DataLoaded -= _control_DataLoaded;
            _control.Loaded += _control_Loaded;
        }

        private void _control_Loaded(object sender, RoutedEventArgs e)
        {
            _control.Loaded -= _control_Loaded;
            Attach();
        }

        private void _control_DataLoaded(object sender, EventArgs e)
        {
            // The return value of Focus is ignored. If focus cannot be taken, nothing else
            // happens.
            _control.Focus();
        }
        #endregion private methods
    }
}
