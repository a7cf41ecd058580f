/*
 * Declares helper contracts for persisted control state and data lists. The settings helper and
 * the serialization contract both work with a dictionary from selected object type to its
 * hierarchy status item: the settings helper holds it as a serializable dictionary that can be
 * written as XML, while the serialization contract reads and writes a plain dictionary against a
 * file path. The splitter contract holds layout values for several views, and the list contracts
 * fetch data lists and favorite lists by type.
 */
using imos.Data.Model.Basisdaten;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElementManagerControl.HelperClassen
{
    public interface IControlSettingsHelper
    {
        imosLibrary.imos.Base.SerializableDictionary<EnumShare.SelectedObjItemType, ElementManagerControl.ViewModel.StatusDiskHierarchyItem> StatusDic { get; set; }

        string ToXmlString();

        void LoadProperties();

        void SaveProperties();
    }

    public interface ISplitterValuesDictionary
    {
        string ToXmlString();

        /// <summary>
        /// Only the hierarchy width is a double and only the pin and visibility flags are booleans;
        /// every other layout value is a string.
        /// </summary>
        double HierarchySplitContainerWidth { get; set; }
        bool PinnedStatus { get; set; }
        bool FavHidden { get; set; }
        bool VarHidden { get; set; }
        string ContainerView_VariableRowHeight { get; set; }
        string ContainerView_TreeContentColumn { get; set; }
        string ContainerView_ContentColumn { get; set; }
        string ContainerView_VariableContentHeight { get; set; }
        string ContainerView_FavouriteContentHeight { get; set; }
        string ContainerView_VarFavContentColumn { get; set; }
        string ContainerView_TreeViewContentColum { get; set; }
        string ContainerView_TreeRowHeight { get; set; }
        string ContainerView_FavoritenRowHeight { get; set; }
        string ContentView_ContainerColumnWidth { get; set; }
        string PropertyGridView_PropertyGridColumnWidth { get; set; }
        string PropertyGridView_ImagesColumnWidth { get; set; }
        string PropertyGridView_NameColumnWidth { get; set; }
        string PropertyGridView_ValueColumnWidth { get; set; }
    }

    public interface IimosDataList
    {
        ObservableCollection<DataListElement> GetList(IMOSDATALIST_TYPE type);

        void DeleteList(IMOSDATALIST_TYPE type);

        int TranslateCalcType(int workstepType);
    }

    public interface IimosFavoriteList
    {
        bool Disabled { get; set; }

        IEnumerable<DataListElement> GetList(EnumShare.FavoriteListType type);

        /// <summary>
        /// The new() constraint requires T to be a DataListElement subtype with a parameterless
        /// constructor, so implementations can create T instances; the result is still typed as
        /// DataListElement.
        /// </summary>
        IEnumerable<DataListElement> GetList<T>(EnumShare.FavoriteListType type) where T : DataListElement, new();

        IEnumerable<DataListElement> GetListForSelection(EnumShare.FavoriteListType type);

        void SelectFavorite(EnumShare.FavoriteListType type, string name);

        bool RemoveFavourite(EnumShare.FavoriteListType type, string name);
    }

    public interface IimosSerialization
    {
        string SerializeFile { get; set; }

        Dictionary<EnumShare.SelectedObjItemType, ElementManagerControl.ViewModel.StatusDiskHierarchyItem> Deserialize();

        bool Serialize(Dictionary<EnumShare.SelectedObjItemType, ElementManagerControl.ViewModel.StatusDiskHierarchyItem> statusDic);
    }
}
