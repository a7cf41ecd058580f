/*
 * Text-box property for a dynamic CAM attribute whose value may be a formula, with cut, copy,
 * paste and PXM variable insertion in its context menu. The variable button takes one of two
 * routes. At developer level 12 or above it opens a variable history tree, either through
 * VarHandler or by sending a navigation message. Below that level it asks the interface object to
 * run its own selection dialog on the current text selection. Both routes write the result into
 * Value.
 */
using System.Collections.Generic;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;
using ElementManagerControl.Services.HistoryTree;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.MVVMHelper;
using WPFFramework.Behaviors.Constraints;
using WPFFramework.Behaviors.Model;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class CAMMachiningXMLDynamicTextBoxPropertyViewModel : XMLDynamicTextBoxPropertyViewModel, ITrackSelectionAble
    {
        public CAMMachiningXMLDynamicTextBoxPropertyViewModel(CAMAttributeDynamicData dynamicField) : base(dynamicField)
        {
            this.ImosVariablenVisibility = true;
            this.EditMenuItemCopyVisibility = true;
            this.EditMenuItemCutVisibility = true;
            this.EditMenuItemPasteVisibility = true;
            this.ContextMenuVisibility = true;


        }

        /// <summary>
        /// At level 12 or higher the item is always enabled. Otherwise it is enabled only when the
        /// interface object exists and accepts the current selection range, so a missing interface
        /// disables it.
        /// </summary>
        public override bool IsVarMenuItemEnabled
        {
            get
            {
                if (this.DevLevel.IsDevLevelBiggerOrEqual(12))
                    return true;

                bool canInsert = false;

                if (_imosInterface != null)
                    canInsert = _imosInterface.CanSelectFormulaEditVariable(ImosVarTyp.PXM, this.Selection.Text, this.Selection.Start, this.Selection.Length);

                return canInsert;
            }
        }

        public string VarNumMenuItemText
        {
            get
            {
                return this.Translate(1277, "Variables (Numeric)"/* HistoryTree Variable Numerisch*/);
                
            }
        }

        public IVarHandler VarHandler { get; set; }

        #region ITrackSelectionAble
        private Selection _selection;
        public Selection Selection
        {
            // Created on first read so callers never get null, even before a selection has been
            // assigned.
            get { return _selection ?? (_selection = new Selection()); }
            set { _selection = value; }
        }


        private IDevLevel _devLevel;
        public IDevLevel DevLevel
        {
            // Resolved from the service locator on first read unless a value was set beforehand.
            get { return _devLevel ?? (_devLevel = ServiceLocator.Resolve<IDevLevel>()); }
            set { _devLevel = value; }
        }
        #endregion
        protected override void VariableMenuButtonClickMethod(object param)
        {
            if (this.DevLevel.IsDevLevelBiggerOrEqual(12))
            {
                // Only a value starting with $ counts as an existing variable, and every $ is then
                // removed to form the folder key. For example, "$12" becomes "12", while "a$1"
                // gives an empty key.
                var variableIndex = this.Value.IndexOf('$') == 0 ? this.Value.Replace("$", "") : string.Empty;

                var handler = new VariableHistoryTreeHandler((v => {
                    this.Value = v;
                }),
                    ImosVarTyp.PXM, this.Selection.Text, this.Selection.Start, this.Selection.Length);

                // Unit&DI
                if (VarHandler != null)
                {
                    VarHandler.Handle(handler, variableIndex, (IMOSVARIABLELIST_TYPE)ImosVarTyp.PXM);
                }
                else
                {
                    // Without a handler, the tree is requested from the message broker as a new
                    // destinations-parameter view limited to PXM variables. The callback handler
                    // then writes the picked variable into Value.
                    var globalMessage = new NavigateItemMessage();
                    globalMessage.HistoryTreeCallbackHandler = handler;
                    globalMessage.CurrentType = EnumShare.SelectedObjItemType.DESTINATIONS_PARAMETER;
                    globalMessage.Data = new List<int> { (int)ImosVarTyp.PXM };
                    globalMessage.FolderItem = variableIndex;
                    globalMessage.NewOne = true;
                    this._messageBroker.TryReceive(globalMessage);
                }

                return;
            }

            if (_imosInterface != null)
            {
                var formula = this.Selection.Text;
                // The dialog edits the selected text through the ref argument. Value is only
                // updated and announced when the dialog returns true.
                if (_imosInterface.SelectFormulaEditVariable(ImosVarTyp.PXM, ref formula, Selection.Start, this.Selection.Length, base.UIDispatcher.WindowHandle))
                {
                    this.Value = formula;
                    OnPropertyChanged(() => this.Value);
                }
            }
        }
    }
}
