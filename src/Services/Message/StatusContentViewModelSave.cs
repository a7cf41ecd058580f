/*
 * Same shape as StatusContentViewModelRetrieve, plus a FolderItemName string naming the folder
 * item that the property view models belong to.
 */
using imos.MVVMHelper;
using System.Collections.ObjectModel;
using WPFFramework.ViewModel;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Holt die Nutzerattribute aus dem Dialog
    /// </summary>
    public class StatusContentViewModelSave : IStatusContentViewModelSave
    {
        public ObservableCollection<BasePropertyViewModel> Properties { get; set; }
        public EnumShare.SelectedObjItemType Type { get; set; }
        public string FolderItemName { get; set; }
    }
}
