/*
 * Lets the user pick a variable through the element manager and hands the chosen name to the
 * field's history tree. The variable type decides which folder is shown, and CommandObject is
 * resolved lazily unless a caller sets it first. The name that comes back through ref is the one
 * the field accepts.
 */
using ElementManagerControl.ViewModel.Constraints;
using EnumShare;
using imos.MVVMHelper;
using WPFFramework.Dialogs;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.HelperClassen.FieldGenerators.Handler
{
    public class DialogVarHandler: BaseVarHandler
    {
        private ICallElementManager _commandObject;
        public ICallElementManager CommandObject
        {
            get
            {
                return _commandObject ?? (_commandObject = ServiceLocator.Resolve<ICallElementManager>());
            }
            set
            {
                _commandObject = value;
            }
        }

        public override void Handle(IHistoryTreeAble field, string name, IMOSVARIABLELIST_TYPE type)
        {
            // GS_CHAR and any type not listed fall back to the materials folder; GS_NUM opens the
            // variables folder and GS_VARTEXT the free text folder.
            FolderItemType itemtype = FolderItemType.PROP_MAIN_MATERIALS;
            switch (type)
            {
                case IMOSVARIABLELIST_TYPE.GS_CHAR:
                    itemtype = FolderItemType.PROP_MAIN_MATERIALS;
                    break;
                case IMOSVARIABLELIST_TYPE.GS_NUM:
                    itemtype = FolderItemType.PROP_MAIN_VARIABLES;
                    break;
                case IMOSVARIABLELIST_TYPE.GS_VARTEXT:
                    itemtype = FolderItemType.PROP_MAIN_FREE_TEXT;
                    break;
            }
            // name and itemtype go by ref, so HistoryTreeAccept receives whatever name the element
            // manager leaves in it.
            CommandObject.CallElementManager(ref name, ref itemtype);
            field.HistoryTreeAccept(name);
        }
    }
}
