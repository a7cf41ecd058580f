/*
 * Finds order variables whose spec source changed and clears their values so they reload from the
 * applied spec. Both methods walk the dialog's tree with the same filter: the item must be a
 * VariableDialogImosFolderItem, its variable must be in the order or have a pending order change,
 * and FromSpecChanged must hold. Article dialogs never report a conflict.
 */
using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.Services
{
	public class DesignSpecConflictService
	{
		private readonly IFolderTreeViewModel _tree;
		private readonly VariableDialogModelService _variableDialogModelService;

		public DesignSpecConflictService(IFolderTreeViewModel tree, VariableDialogModelService variableDialogModelService)
		{
			_tree = tree;
			_variableDialogModelService = variableDialogModelService;
		}

		public bool HasToResolveSpecConflicts()
		{
			if (_variableDialogModelService.IsArticleDialog)
			{
				return false;
			}

			var variableRow = _tree.FindFirstViewElement(fi =>
			{
				if (fi is not VariableDialogImosFolderItem variableDialogItem)
				{
					return false;
				}

				if (!_variableDialogModelService.IsInOrderOrChanged(variableDialogItem.Imos.Name))
				{
					return false;
				}

				if(variableDialogItem.FromSpecChanged())
				{
					return true;
				}

				return false;
			});

			return variableRow != null;
		}

		public void ResolveSpecConflicts()
		{
			// The predicate never matches, so it serves only for the side effect on each item it
			// is given.
			_tree.FindFirstViewElement(fi =>
			{
				if (fi is not VariableDialogImosFolderItem variableDialogItem)
				{
					return false;
				}

				if (!_variableDialogModelService.IsInOrderOrChanged(variableDialogItem.Imos.Name))
				{
					return false;
				}

				if (variableDialogItem.FromSpecChanged())
				{
					// Set the module's value to nullable to force reloading with the applied spec.
					// Floats no longer have a nullable generic type, so we have to reset them with string.
					variableDialogItem.OrderDataSnapInSetValueByString(null);
				}

				return false;
			});
		}
	}
}
