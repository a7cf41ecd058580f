// Stand-in for Telerik.Windows.Controls.GridView.GridViewRow: a WPF DataGridRow.
using System.Windows.Controls;
using WPFFramework.ContextMenus.DynContextMenus;

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>
    /// A row whose item is an IContextMenuHandler shows the item's menu: the row gets a context menu,
    /// which the item's GetMenuItems fills when it opens.
    /// </summary>
    public class GridViewRow : DataGridRow
    {
        protected override void OnItemChanged(object oldItem, object newItem)
        {
            base.OnItemChanged(oldItem, newItem);
            if (newItem is IContextMenuHandler && ContextMenu == null)
                ContextMenu = new ContextMenu();
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            if (Item is IContextMenuHandler handler)
                ContextMenu.ItemsSource = handler.GetMenuItems(this);
            base.OnContextMenuOpening(e);
        }

        /// <summary>The items keep their menu items for the next menu, so the closed menu lets go of them.</summary>
        protected override void OnContextMenuClosing(ContextMenuEventArgs e)
        {
            if (Item is IContextMenuHandler)
                ContextMenu.ItemsSource = null;
            base.OnContextMenuClosing(e);
        }
    }
}
