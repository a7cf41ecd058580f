using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// Z start point picker: a click on the upper or lower half of the picture chooses that side (its Tag, 0 or 1).
    /// </summary>
    public partial class BearbeitungZPunktControlView : UserControl
    {
        public BearbeitungZPunktControlView()
        {
            InitializeComponent();
        }

        private void Half_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as BearbeitungZPunktControlViewModel)?.UpdateUIByUser(int.Parse((string)((FrameworkElement)sender).Tag));
        }
    }
}
