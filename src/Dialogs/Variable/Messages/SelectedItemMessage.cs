/*
 * Implements ISelectedItemMessage, carrying one IFolderItem and a list of them as independently
 * settable properties.
 */
using System.Collections.Generic;
using imos.MVVMHelper;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.Messages
{
    public class SelectedItemMessage : ISelectedItemMessage
    {
        public IFolderItem SelectedItem { get; set; }

        public IList<IFolderItem> SelectedItems { get; set; }
    }
}
