using System.Windows;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// Preview dialog: the page of the 3D viewer and the file it shows; PreviewDlgViewModel closes
    /// it with the result.
    /// </summary>
    public partial class PreviewDlgView : Window
    {
        public PreviewDlgView()
        {
            InitializeComponent();
        }
    }
}
