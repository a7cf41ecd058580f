// Stand-in for WPFFramework.ContextMenus.DynContextMenus.GridViewRemoveRowContextMenuHandler: the context-menu entry "remove the row" of a grid row.
using System.Collections.Generic;
using System.Windows.Controls;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public class GridViewRemoveRowContextMenuHandler : BaseGridViewRowContextMenuHandler
    {
        private readonly IGridViewRemoveRowViewModel _viewModel;

        public GridViewRemoveRowContextMenuHandler(IGridViewRemoveRowViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>One menu item that runs the row's RemoveRowCommand with <paramref name="sender"/> as parameter.</summary>
        public override IEnumerable<object> GetMenuItems(object sender)
        {
            return new List<object> { new MenuItem { Header = HelperClassen.Translation.Translate(5073, "Löschen"), Command = _viewModel.RemoveRowCommand, CommandParameter = sender } };
        }
    }
}
