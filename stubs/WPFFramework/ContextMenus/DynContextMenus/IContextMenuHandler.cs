// Stand-in for WPFFramework.ContextMenus.DynContextMenus.IContextMenuHandler: a view model that builds the context menu of its grid row.
namespace WPFFramework.ContextMenus.DynContextMenus
{
    public interface IContextMenuHandler
    {
    }
}
