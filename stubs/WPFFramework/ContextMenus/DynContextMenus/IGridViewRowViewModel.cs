// Stand-in for WPFFramework.ContextMenus.DynContextMenus.IGridViewRowViewModel: marks the view model of a grid row.
namespace WPFFramework.ContextMenus.DynContextMenus
{
    public interface IGridViewRowViewModel
    {
    }
}
