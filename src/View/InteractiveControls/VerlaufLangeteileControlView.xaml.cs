using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// Course of a long part: a click shows the next course.
    /// </summary>
    public partial class VerlaufLangeteileControlView : UserControl
    {
        public VerlaufLangeteileControlView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as VerlaufLangeteileControlViewModel)?.UpdateByUser();
        }
    }
}
