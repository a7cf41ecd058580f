using ElementManagerControl.Dialogs.Variable.Services;
using imos.Data.Model.Variables;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree
{
    /// <summary>
    /// The root of the variable dialog's tree: its sub items are the tree's top level, the
    /// variables without family and the families.
    /// </summary>
    public class VariableDialogRootFolderItem : ImosRootFolderItem
    {
        private readonly VariableModelService _variableModelService;

        public VariableDialogRootFolderItem(VariableModelService variableModelService)
        {
            _variableModelService = variableModelService;
        }

        /// <summary>
        /// A variable moved to the top level leaves its family.
        /// </summary>
        public override void Add(IFolderItem child)
        {
            base.Add(child);
            if (child.Data is Imos imos)
            {
                imos.Family = string.Empty;
                _variableModelService.Track(imos, EVariableTrackState.Update);
            }
        }
    }
}
