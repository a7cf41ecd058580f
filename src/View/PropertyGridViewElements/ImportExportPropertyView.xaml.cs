using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for ImportExportPropertyView.xaml: the row's import, export and modify buttons.
    /// </summary>
    public partial class ImportExportPropertyView : UserControl
    {
        public ImportExportPropertyView()
        {
            InitializeComponent();
        }
    }
}
