// Stand-in for WPFFramework.ContextMenus.DynContextMenus.GridViewAddNewRowContextMenuHandler: the context-menu entry "add a row" of a grid row.
using System.Collections.Generic;
using System.Windows.Controls;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public class GridViewAddNewRowContextMenuHandler : BaseGridViewRowContextMenuHandler
    {
        private readonly IGridViewAddNewRowViewModel _viewModel;

        public GridViewAddNewRowContextMenuHandler(IGridViewAddNewRowViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>One menu item that runs the row's AddNewRowCommand with <paramref name="sender"/> as parameter.</summary>
        public override IEnumerable<object> GetMenuItems(object sender)
        {
            return new List<object> { new MenuItem { Header = HelperClassen.Translation.Translate(5340, "Hinzufügen"), Command = _viewModel.AddNewRowCommand, CommandParameter = sender } };
        }
    }
}
