/*
 * Plain data holder pairing a context menu caption with the command it runs.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class DynamicallyContextMenuItem : IDynamicallyContextMenuItem
    {
        public string DisplayName { get; set; }

        public RelayCommand Command { get; set; }
    }
}
