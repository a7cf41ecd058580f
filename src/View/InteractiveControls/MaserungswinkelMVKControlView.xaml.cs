using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// Grain angle indicator: the three lines turned by Angle; a click turns them to the next 45 degree step.
    /// </summary>
    public partial class MaserungswinkelMVKControlView : UserControl
    {
        public MaserungswinkelMVKControlView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as MaserungswinkelMVKControlViewModel)?.UpdatedAngleByUserInterface();
        }
    }
}
