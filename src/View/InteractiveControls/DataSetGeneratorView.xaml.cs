using System.Windows;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// DataSet generator dialog: a configuration, the output fields to check and the DataSet's
    /// name; DataSetGeneratorViewModel closes it with the result.
    /// </summary>
    public partial class DataSetGeneratorView : Window
    {
        public DataSetGeneratorView()
        {
            InitializeComponent();
        }
    }
}
