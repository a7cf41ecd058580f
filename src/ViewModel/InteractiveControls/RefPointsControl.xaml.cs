/*
 * Code-behind for a user control that exposes a bindable Command dependency property, so a view
 * model's ICommand can be attached from XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using WPFFramework;
namespace ElementManagerControl.ViewModel.InteractiveControls
{
    /// <summary>
    /// Interaction logic for RefPointsControl.xaml
    /// </summary>
    public partial class RefPointsControl : UserControl
    {

        private static void RefPointsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// Registered without metadata, so Command stays null until bound.
        /// </summary>
        public static DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(RefPointsControl));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
    }
}
