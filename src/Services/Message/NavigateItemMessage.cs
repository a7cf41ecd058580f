/*
 * Message carrying navigation data: the current item type, a history tree callback, a NewOne flag,
 * FolderItem and FieldId strings, and an untyped Data payload.
 */
using ElementManagerControl.ViewModel.Constraints;
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    public class NavigateItemMessage : INavigateItemMessage
    {
        public EnumShare.SelectedObjItemType CurrentType { get; set; }
        public IHistoryTreeAble HistoryTreeCallbackHandler { get; set; }
        public bool NewOne { get; set; }
        public string FolderItem { get; set; }
        public string FieldId { get; set; }
        public object Data { get; set; }
    }
}
