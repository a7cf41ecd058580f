// Stand-in for WPFFramework.ContextMenus.DynContextMenus.GridViewDuplicateRowContextMenuHandler: the context-menu entry "duplicate the row" of a grid row.
using System.Collections.Generic;
using System.Windows.Controls;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public class GridViewDuplicateRowContextMenuHandler : BaseGridViewRowContextMenuHandler
    {
        private readonly IGridViewDuplicateRowViewModel _viewModel;

        public GridViewDuplicateRowContextMenuHandler(IGridViewDuplicateRowViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>One menu item that runs the row's DuplicateRowCommand with <paramref name="sender"/> as parameter.</summary>
        public override IEnumerable<object> GetMenuItems(object sender)
        {
            return new List<object> { new MenuItem { Header = "Duplizieren", Command = _viewModel.DuplicateRowCommand, CommandParameter = sender } };
        }
    }
}
