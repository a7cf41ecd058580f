using System.Collections.Generic;
using System.Linq;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.Services
{
    /// <summary>
    /// Which variables the user may move: moving a variable changes its family, so it takes the
    /// write right on the variable and on the family it goes to. Without user rights nothing is
    /// restricted.
    /// </summary>
    public class VariableGuiRightsService
    {
        private readonly IImosUserRights _userRights;
        private readonly bool _isReadOnly;

        public VariableGuiRightsService(IImosUserRights userRights, bool isReadOnly)
        {
            _userRights = userRights;
            _isReadOnly = isReadOnly;
        }

        /// <summary>
        /// Placeholders of missing variables can't be moved.
        /// </summary>
        public bool IsDragVariablesEnabled(List<IFolderItem> items)
        {
            return !_isReadOnly && items != null && items.Count > 0 &&
                   items.All(i => i.FolderitemState != FOLDERITEM_STATE.Missing && CanWrite(i));
        }

        public bool IsDropInVariableEnabled(IFolderItem target)
        {
            return !_isReadOnly && target != null && target.FolderitemState != FOLDERITEM_STATE.Missing && CanWrite(target);
        }

        private bool CanWrite(IFolderItem item)
        {
            return _userRights == null || _userRights.GetGuiRights(item, null).HasFlag(ImosUserRights.GuiFunctionality.Write);
        }
    }
}
