// Stand-in for WPFFramework.ContextMenus.DynContextMenus.IGridViewCopyPasteRowViewModel: a grid row whose values can be copied and pasted.
using imos.MVVMHelper;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public interface IGridViewCopyPasteRowViewModel
    {
        RelayCommand CopyDataCommand { get; }

        RelayCommand PasteDataCommand { get; }
    }
}
