using System.Windows;

namespace ElementManagerControl.View.OrderData
{
    /// <summary>
    /// Dialog that names a new order, project, production order or save-as copy; its DataContext
    /// is a UserControlOrderNewViewModel made for this window.
    /// </summary>
    public partial class UserControlOrderNew : Window
    {
        public UserControlOrderNew()
        {
            InitializeComponent();
        }
    }
}
