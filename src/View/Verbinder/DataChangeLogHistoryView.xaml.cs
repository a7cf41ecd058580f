using System.Windows;

namespace ElementManagerControl.View.Verbinder
{
    /// <summary>
    /// Dialog that lists the change-log entries of a record; its DataContext is a
    /// DataChangeLogHistoryViewModel. OK closes it with true, Cancel with false.
    /// </summary>
    public partial class DataChangeLogHistoryView : Window
    {
        public DataChangeLogHistoryView()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
