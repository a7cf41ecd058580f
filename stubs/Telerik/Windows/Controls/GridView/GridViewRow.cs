// Stand-in for Telerik.Windows.Controls.GridView.GridViewRow: a WPF DataGridRow.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using WPFFramework.ContextMenus.DynContextMenus;

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>
    /// A row whose item is an IContextMenuHandler shows the item's menu: the row gets a context menu,
    /// which the item's GetMenuItems fills when it opens. A row whose item is expanded (its IsExpanded)
    /// shows its details; otherwise the grid shows them for the selected row.
    /// </summary>
    public class GridViewRow : DataGridRow
    {
        private static readonly DependencyProperty ItemExpandedProperty = DependencyProperty.Register("ItemExpanded", typeof(bool), typeof(GridViewRow),
            new PropertyMetadata(false, (row, e) =>
            {
                if ((bool)e.NewValue)
                    ((GridViewRow)row).DetailsVisibility = Visibility.Visible;
                else
                    ((GridViewRow)row).ClearValue(DetailsVisibilityProperty);
            }));

        public GridViewRow()
        {
            SetBinding(ItemExpandedProperty, new Binding("IsExpanded") { FallbackValue = false });
        }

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
