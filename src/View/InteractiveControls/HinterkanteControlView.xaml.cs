using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// Back edge picker: a click shows the next shape.
    /// </summary>
    public partial class HinterkanteControlView : UserControl
    {
        public HinterkanteControlView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as HinterkanteControlViewModel)?.UpdateUIByUser();
        }
    }
}
