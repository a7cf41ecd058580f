// Stand-in for WPFFramework.ViewModel.iFurn.iFurnConnectorViewModel: the connector of the iFurn catalogue that the window shows.
namespace WPFFramework.ViewModel.iFurn
{
    public class iFurnConnectorViewModel
    {
        public iFurnConnectorViewModel(string iFurnId)
        {
        }
    }
}
