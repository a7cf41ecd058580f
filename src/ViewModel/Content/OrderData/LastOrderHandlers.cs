/*
 * Callback signatures for a last-order folder item being double-clicked or selected.
 */
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    public delegate void SelectedLastOrderDblClickHandler(IFolderItem myitem);

    public delegate void SelectedLastOrderNodeHandler(IFolderItem myitem);
}
