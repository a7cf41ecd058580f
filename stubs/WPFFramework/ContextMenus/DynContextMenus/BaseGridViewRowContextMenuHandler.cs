// Stand-in for WPFFramework.ContextMenus.DynContextMenus.BaseGridViewRowContextMenuHandler: the base of the context-menu entries of a grid row.
using System.Collections.Generic;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public abstract class BaseGridViewRowContextMenuHandler : IContextMenuHandler
    {
        public abstract IEnumerable<object> GetMenuItems(object sender);
    }
}
