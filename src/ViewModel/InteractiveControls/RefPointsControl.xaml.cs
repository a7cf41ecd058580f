using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using WPFFramework;
using WPFFramework.Drawing;
namespace ElementManagerControl.ViewModel.InteractiveControls
{
    /// <summary>
    /// Interaction logic for RefPointsControl.xaml
    /// </summary>
    public partial class RefPointsControl : UserControl
    {
        public RefPointsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This default RefPointsData instance is shared by every RefPointsControl that has no
        /// value set, so changing its fields in place changes the default for all of them.
        /// </summary>
        public static DependencyProperty RefPointsProperty =
            DependencyProperty.Register("RefPoints", typeof(RefPointsData), typeof(RefPointsControl),
            new FrameworkPropertyMetadata(new RefPointsData(), new PropertyChangedCallback(RefPointsPropertyChanged)));

        public RefPointsData RefPoints
        {
            get { return (RefPointsData)GetValue(RefPointsProperty); }
            set { SetValue(RefPointsProperty, value); }
        }

        private static void RefPointsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// No default value is given, so Command is null until it is bound or set.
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
