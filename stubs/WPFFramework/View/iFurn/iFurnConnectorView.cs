// Stand-in for WPFFramework.View.iFurn.iFurnConnectorView, the framework's window that shows a connector of the iFurn catalogue (a plain window here).
using System.Windows;

namespace WPFFramework.View.iFurn
{
    public class iFurnConnectorView : Window
    {
    }
}
