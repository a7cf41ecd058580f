using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// Front edge picker: a click shows the next shape.
    /// </summary>
    public partial class VorderkanteControlView : UserControl
    {
        public VorderkanteControlView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as VorderkanteControlViewModel)?.UpdateUIByUser();
        }
    }
}
