// Stand-in for WPFFramework.ContextMenus.DynContextMenus.GridViewCopyPasteRowContextMenuHandler: the context-menu entries "copy" and "paste" of a grid row.
using System.Collections.Generic;
using System.Windows.Controls;

namespace WPFFramework.ContextMenus.DynContextMenus
{
    public class GridViewCopyPasteRowContextMenuHandler : BaseGridViewRowContextMenuHandler
    {
        private readonly IGridViewCopyPasteRowViewModel _viewModel;

        public GridViewCopyPasteRowContextMenuHandler(IGridViewCopyPasteRowViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>Two menu items that run the row's CopyDataCommand and PasteDataCommand with <paramref name="sender"/> as parameter.</summary>
        public override IEnumerable<object> GetMenuItems(object sender)
        {
            return new List<object>
            {
                new MenuItem { Header = HelperClassen.Translation.Translate(4342, "Kopieren"), Command = _viewModel.CopyDataCommand, CommandParameter = sender },
                new MenuItem { Header = HelperClassen.Translation.Translate(9328, "Einfügen"), Command = _viewModel.PasteDataCommand, CommandParameter = sender },
            };
        }
    }
}
