/*
 * Contracts for the view model layer: OK and cancel button callbacks, a history tree of visited
 * content view models with a selected item, add, clear, accept, cancel and status-saving
 * operations, and a properties handler that fills a given property collection and saves data.
 */
using ElementManagerControl.ViewModel.Constraints;
using System.Collections.ObjectModel;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel
{
    public delegate void CancelButtonEvent();

    public delegate void OKButtonEvent(ElementManagerControl.Model.CallbackItemInfo callbackItemInfo);

    public interface IHistoryTreeViewModel
    {
        ContentViewModel SelectedItem { get; set; }
        string HistoryLabel { get; }
        ObservableCollection<ContentViewModel> HistoryItems { get; set; }

        void Add(ContentViewModel content, string field, IHistoryTreeAble fav);

        void AddFirst(ContentViewModel content);

        void Clear();

        ContentViewModel ComeFrom();

        bool DisplayOkCancelButton();

        void SetSelected(ContentViewModel content);

        void SaveUpdateCurrentStatus();

        void SaveUpdateCurrentStatusFirstElement();

        EnumShare.SelectedObjItemType GetNonePrinzipien();

        void SaveStatus();

        void Accept();

        void Cancel();

        void CheckChangeFolderItem(string name);

        void AllDelete();
    }

    public interface IPropertiesHandler
    {
        void FillProperties(ObservableCollection<BasePropertyViewModel> properties);

        void SaveData();
    }
}
