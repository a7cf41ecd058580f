// Stand-in for WPFFramework.ContextMenus.DynContextMenus.IGridViewRowViewModel: a grid row that can add, duplicate and remove rows (see GridViewRowContextMenuHandler).
using imos.MVVMHelper;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public interface IGridViewRowViewModel
    {
        RelayCommand AddNewRowCommand { get; }

        RelayCommand DuplicateCommand { get; }

        RelayCommand RemoveCommand { get; }
    }
}
