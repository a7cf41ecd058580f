/*
 * Declares the message contracts passed through the MVVM helper's IMessage type, each a set of
 * properties for one notification. They cover combo box focus loss and favorite list changes,
 * finding and selecting a folder item, folder names from history, navigating to an item with a
 * history-tree callback, removing favourites, enabling and showing ribbon buttons, hierarchy
 * selection, retrieving and saving status content properties, and changing the content icon.
 */
using ElementManagerControl.ViewModel.Constraints;
using imos.MVVMHelper;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.ViewModel;

namespace ElementManagerControl.Services.Message
{
    public interface IAttributeComboBoxLostFocusMessage : IMessage
    {
        string ComboBoxText { get; set; }
    }

    public interface IFavoriteComboBoxItemsChangedMessage : IMessage
    {
        EnumShare.FavoriteListType FavoriteType { get; set; }
    }

    public interface IFindAndSelectFolderItemMessage : IMessage
    {
        string Name { get; set; }
        EnumShare.FolderItemType[] TypeIn { get; set; }
        EnumShare.FolderItemType Type { get; set; }
        int? DirId { get; set; }
        /// <summary>
        /// IsVariable has no setter, so only an implementation can determine its value; the
        /// SelModeVariable and SelModeFavorite flags can be set by the sender.
        /// </summary>
        bool IsVariable { get; }
        bool SelModeVariable { get; set; }
        bool SelModeFavorite { get; set; }
    }

    public interface IFolderNameFromHistory : IMessage
    {
        EnumShare.SelectedObjItemType Type { get; set; }
        string foldeName { get; set; }
    }

    public interface INavigateItemMessage : IMessage
    {
        EnumShare.SelectedObjItemType CurrentType { get; set; }
        string FieldId { get; set; }
        string FolderItem { get; set; }
        IHistoryTreeAble HistoryTreeCallbackHandler { get; set; }
        bool NewOne { get; set; }
        /// <summary>
        /// Data is typed as object, so a receiver must cast it back to whatever type the sender
        /// stored.
        /// </summary>
        object Data { get; set; }
    }

    public interface IRemoveFavouriteFromPrinzipien : IMessage
    {
        EnumShare.FavoriteListType Type { get; set; }
        string favName { get; set; }
    }

    public interface IRibbonEnableCreateCatalogButtonMessage : IMessage
    {
        bool EnableItem { get; set; }
    }

    public interface IRibbonShowPreviewButton : IMessage
    {
        Visibility ShowItem { get; set; }
    }

    public interface ISelectedHierarchyItemMessage : IMessage
    {
        EnumShare.SelectedObjItemType SelectedItem { get; set; }
        bool FromExternalCall { get; set; }
        bool FromOrganizerCall { get; set; }
        /// <summary>
        /// Like the navigation message's Data, this is an untyped object that the receiver must
        /// cast.
        /// </summary>
        object Data { get; set; }
    }

    public interface IStatusContentViewModelRetrieve : IMessage
    {
        ObservableCollection<BasePropertyViewModel> Properties { get; set; }
        EnumShare.SelectedObjItemType Type { get; set; }
    }

    public interface IStatusContentViewModelSave : IMessage
    {
        ObservableCollection<BasePropertyViewModel> Properties { get; set; }
        EnumShare.SelectedObjItemType Type { get; set; }
        string FolderItemName { get; set; }
    }

    public interface IUpdateSelectedContentIcon : IMessage
    {
        ImageSource Icon { get; set; }
    }
}
