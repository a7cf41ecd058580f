// Stand-in for WPFFramework.ContextMenus.DynContextMenus.IContextMenuHandler: a view model that builds the context menu of its grid row.
using System.Collections.Generic;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public interface IContextMenuHandler
    {
        /// <summary>The menu items (System.Windows.Controls.MenuItem) for the element <paramref name="sender"/>.</summary>
        IEnumerable<object> GetMenuItems(object sender);
    }
}
