/*
 * Wraps a list of folder items in an observable collection and raises a change notification
 * whenever Items is replaced.
 */
using imos.MVVMHelper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    public class FolderItemsDragVisualViewModel : ViewModelBase
    {
        private ObservableCollection<IFolderItem> _items;

        public FolderItemsDragVisualViewModel(List<IFolderItem> list)
        {
            // The collection copies the list's elements, so later changes to the passed list are
            // not seen here.
            Items = new ObservableCollection<IFolderItem>(list);
        }

        public ObservableCollection<IFolderItem> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                OnPropertyChanged(() => Items);
            }
        }
    }
}
