// Stand-in for WPFFramework.ContextMenus.DynContextMenus.IGridViewRemoveRowViewModel: a grid row that offers "remove this row".
using imos.MVVMHelper;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public interface IGridViewRemoveRowViewModel
    {
        RelayCommand RemoveRowCommand { get; }
    }
}
