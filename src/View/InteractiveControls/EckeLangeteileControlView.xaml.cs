using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// Corners of a long part: a click on the front or back corner shows its next cut.
    /// </summary>
    public partial class EckeLangeteileControlView : UserControl
    {
        public EckeLangeteileControlView()
        {
            InitializeComponent();
        }

        private void Vorne_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as EckeLangeteileControlViewModel)?.updatedVorneByUserInterface();
        }

        private void Hinten_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as EckeLangeteileControlViewModel)?.updatedHintenByUserInterface();
        }
    }
}
