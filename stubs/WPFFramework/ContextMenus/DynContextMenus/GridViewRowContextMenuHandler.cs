// Stand-in for WPFFramework.ContextMenus.DynContextMenus.GridViewRowContextMenuHandler: the context-menu entries "add", "duplicate" and "delete" of a grid row.
using System.Collections.Generic;
using System.Windows.Controls;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public class GridViewRowContextMenuHandler : BaseGridViewRowContextMenuHandler
    {
        private readonly IGridViewRowViewModel _viewModel;

        public GridViewRowContextMenuHandler(IGridViewRowViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>Three menu items that run the row's commands with <paramref name="sender"/> as parameter.</summary>
        public override IEnumerable<object> GetMenuItems(object sender)
        {
            return new List<object>
            {
                new MenuItem { Header = HelperClassen.Translation.Translate(5340, "Hinzufügen"), Command = _viewModel.AddNewRowCommand, CommandParameter = sender },
                new MenuItem { Header = "Duplizieren", Command = _viewModel.DuplicateCommand, CommandParameter = sender },
                new MenuItem { Header = HelperClassen.Translation.Translate(5073, "Löschen"), Command = _viewModel.RemoveCommand, CommandParameter = sender }
            };
        }
    }
}
