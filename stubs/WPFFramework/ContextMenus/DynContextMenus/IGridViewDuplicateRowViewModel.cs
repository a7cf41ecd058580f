// Stand-in for WPFFramework.ContextMenus.DynContextMenus.IGridViewDuplicateRowViewModel: a grid row that offers "duplicate this row".
using imos.MVVMHelper;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public interface IGridViewDuplicateRowViewModel
    {
        RelayCommand DuplicateRowCommand { get; }
    }
}
