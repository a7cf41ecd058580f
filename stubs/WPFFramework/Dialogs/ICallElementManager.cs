// Stand-in for WPFFramework.Dialogs.ICallElementManager: the host's way to open the element manager at a folder; the host hands it to VariableController.ShowDialog.
using EnumShare;

namespace WPFFramework.Dialogs
{
    public interface ICallElementManager
    {
        /// <summary>Opens the element manager at the item; true when the user chose one, whose name and type come back.</summary>
        bool CallElementManager(ref string name, ref FolderItemType folderItemType);
    }
}
