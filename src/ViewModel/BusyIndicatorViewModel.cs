/*
 * Empty view model for a busy indicator, adding nothing to ViewModelBase.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel
{
    public class BusyIndicatorViewModel : ViewModelBase
    {
    }
}
