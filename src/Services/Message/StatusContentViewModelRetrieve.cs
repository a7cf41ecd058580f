/*
 * Message pairing a SelectedObjItemType with a settable collection of property view models.
 */
using System.Collections.ObjectModel;
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace ElementManagerControl.Services.Message
{
    public class StatusContentViewModelRetrieve : IStatusContentViewModelRetrieve
    {
        public ObservableCollection<BasePropertyViewModel> Properties { get; set; }
        public EnumShare.SelectedObjItemType Type { get; set; }
    }
}
