using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// XY start point picker: a click on a quarter of the picture chooses that corner (its Tag, 0 to 3).
    /// </summary>
    public partial class BearbeitungXYPunktControlView : UserControl
    {
        public BearbeitungXYPunktControlView()
        {
            InitializeComponent();
        }

        private void Corner_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as BearbeitungXYPunktControlViewModel)?.UpdateUIByUser(int.Parse((string)((FrameworkElement)sender).Tag));
        }
    }
}
