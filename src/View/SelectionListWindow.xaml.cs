using System.Windows;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Window that edits a list of texts (order info lists, part names ...); its DataContext is a
    /// SelectionListWindowViewModel.
    /// </summary>
    public partial class SelectionListWindow : Window
    {
        public SelectionListWindow()
        {
            InitializeComponent();
        }
    }
}
