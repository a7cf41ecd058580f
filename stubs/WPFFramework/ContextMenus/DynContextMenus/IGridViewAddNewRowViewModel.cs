// Stand-in for WPFFramework.ContextMenus.DynContextMenus.IGridViewAddNewRowViewModel: a grid row that offers "add a row".
using imos.MVVMHelper;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public interface IGridViewAddNewRowViewModel
    {
        RelayCommand AddNewRowCommand { get; }
    }
}
