using System.Windows;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Dialog that asks for the remark of a change-log entry; its DataContext is a
    /// DataChangeLogInsertViewModel. OK closes it with true, Cancel with false.
    /// </summary>
    public partial class DataChangeLogInsertView : Window
    {
        public DataChangeLogInsertView()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
