/*
 * Holds text row types for the property grid. TextBoxPropertyViewModel edits a plain string and
 * rejects apostrophes with a message box. VarTextBoxSelectionChangedMessage carries a text
 * selection. VarTextBoxPropertyViewModel edits a string into which numeric or string variables can
 * be inserted through two menu commands. Both row types read and write through GetFunc and SetFunc
 * when set. They keep a local copy that decides whether a write counts as a change.
 */
using imos.Data;
using WPFFramework.ViewModel;
using System;
using imos.Base;
using WPFFramework.HelperClassen;
using System.Windows;
using WPFFramework.Behaviors.Constraints;
using imos.MVVMHelper;
using ElementManagerControl.Services.HistoryTree;
using WPFFramework.Behaviors.Model;
using EnumShare;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;
using ElementManagerControl.Services.Message;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class TextBoxPropertyViewModel : ValuePropertyViewModel
    {
        /// <summary>
        /// Used only when GetLength is not set; otherwise the limit comes from the current record.
        /// </summary>
        private int _maxLength;
        public Func<IimosData, int> GetLength;
        public Func<IimosData, string> GetFunc;
        public Action<IimosData, string> SetFunc;

        public int MaxLength
        {
            get
            {
                if (GetLength != null)
                {
                    return GetLength(ImosData);
                }
                return _maxLength;
            }
            set { _maxLength = value; }
        }

        public override string Value
        {
            get
            {
                if (GetFunc != null)
                {
                    // Every read refreshes the local copy from the record, so SetValue later
                    // compares against the last value read.
                    _value = GetFunc(ImosData);
                }
                return _value;
            }
            set
            {
                SetValue(value);
            }
        }

        protected override void SetValue(string value)
        {
            // Only the apostrophe is rejected. Example: "O'Neil" shows the message box and nothing
            // is written. A null value skips the check.
            var invalidChars = "'";
            if (value != null && !StringExtensionmethods.ValidateString(value, invalidChars))
            {
                var caption = Translate(7808, "Speichern");
                var message = string.Format(Translate(20586, "Der Name enthält unerlaubte Zeichen!\n\rEin Name darf keines der folgenden Zeichen enthalten: {0} "), invalidChars);
                new MessageBoxHelper(caption, message, MessageBoxImage.Hand, null).ShowOKBox();
                return;
            }
            // The record is written before the comparison, so it is updated even when the text is
            // unchanged.
            if (SetFunc != null)
            {
                SetFunc(this.ImosData, value);
            }
            // A true result from SetProperty sets IsChanged; a false one leaves an earlier true in
            // place, so the flag never drops here.
            IsChanged = SetProperty(ref _value, value, () => Value) || IsChanged;
        }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => Value);
        }

        private string _value = string.Empty;

        public TextBoxPropertyViewModel()
        {
            // Plain text rows offer a context menu with copy, cut and paste.
            ContextMenuVisibility = true;
            EditMenuItemCopyVisibility = true;
            EditMenuItemCutVisibility = true;
            EditMenuItemPasteVisibility = true;
        }
    }

    /// <summary>
    /// A plain data carrier; the sender fills in the text and the selected range.
    /// </summary>
    public class VarTextBoxSelectionChangedMessage : IVarTextBoxSelectionChangedMessage
    {
        public ViewModelBase Sender { get; set; }
        public string SelectedText { get; set; }
        public string Text { get; set; }
        public int StartPosition { get; set; }
        public int Length { get; set; }
    }

    public class VarTextBoxPropertyViewModel : TextBoxBasePropertyViewModel, ITrackSelectionAble
    {
        private IDevLevel _devLevel;
        /// <summary>
        /// Resolved from the service locator on first use unless one was assigned.
        /// </summary>
        public IDevLevel DevLevel { get { return _devLevel ?? (_devLevel = ServiceLocator.Resolve<IDevLevel>()); } set { _devLevel = value; } }

        private int _maxLength;
        public Func<IimosData, int> GetLength;

        /// <summary>
        /// The record's limit from GetLength takes precedence over the stored value.
        /// </summary>
        public int MaxLength
        {
            get
            {
                if (GetLength != null)
                {
                    return GetLength(ImosData);
                }
                return _maxLength;
            }
            set { _maxLength = value; }
        }

        public override string Value
        {
            get
            {
                // As in the plain text row, a read refreshes the local copy from the record
                // whenever GetFunc is set.
                if (GetFunc != null)
                {
                    _value = GetFunc(ImosData);
                }
                return _value;
            }
            set
            {
                SetValue(value);
            }
        }

        protected override void SetValue(string value)
        {
            if (SetFunc != null)
            {
                SetFunc(this.ImosData, value);
            }
            // The default stays active only if it is enabled, already active, and the new text is
            // empty. Example: typing "abc" turns it off; writing "" while active keeps it.
            IsVorgabeActive = IsVorgabeEnabled && IsVorgabeActive && string.IsNullOrEmpty(value);
            IsChanged = SetProperty(ref _value, value, () => Value) || IsChanged;
        }

        public bool IsVarNumMenuItemEnabled
        {
            get
            {
                // At level 12 or higher the item is always enabled; otherwise the interface
                // decides for the current selection.
                if(DevLevel.IsDevLevelBiggerOrEqual(12))
                { return true;}

                var result = false;
                if (_imosInterface != null)
                {
                    result = _imosInterface.CanSelectFormulaEditVariable(ImosVarTyp.iva_Double, Selection.Text, Selection.Start, Selection.Length);
                }
                return result;
            }
        }

        public bool IsVarStringMenuItemEnabled
        {
            get
            {
                // Same rule as the numeric item, but the interface is asked for the string
                // variable type.
                if(DevLevel.IsDevLevelBiggerOrEqual(12))
                { return true;}
                var result = false;
                if (_imosInterface != null)
                {
                    result = _imosInterface.CanSelectFormulaEditVariable(ImosVarTyp.iva_String, Selection.Text, Selection.Start, Selection.Length);
                }
                return result;
            }
        }

        public string VarNumMenuItemText
        {
            get
            {

                return Translate(1277, "Variables (Numeric)");
            }
        }

        public string VarStringMenuItemText
        {
            get
            {

                return Translate(1278, "Variables (String)");
            }
        }

        public Func<IimosData, string> GetFunc;
        public Action<IimosData, string> SetFunc;

        private string _value = string.Empty;

        public VarTextBoxPropertyViewModel()
        { }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => Value);
        }

        private RelayCommand _variableNumMenuButtonClick;
        public RelayCommand VariableNumMenuButtonClick
        {
            get
            {
                // Created on first access and registered once in Commands.
                if (_variableNumMenuButtonClick == null)
                {
                    _variableNumMenuButtonClick = new RelayCommand(VariableNumMenuButtonClickMethod);
                    Commands.Add(_variableNumMenuButtonClick);
                }
                return _variableNumMenuButtonClick;
            }
        }

        private RelayCommand _variableStringMenuButtonClick;
        public RelayCommand VariableStringMenuButtonClick
        {
            get
            {
                // Created on first access and registered once in Commands, like the numeric
                // command.
                if (_variableStringMenuButtonClick == null)
                {
                    _variableStringMenuButtonClick = new RelayCommand(VariableStringMenuButtonClickMethod);
                    Commands.Add(_variableStringMenuButtonClick);
                }
                return _variableStringMenuButtonClick;
            }
        }

        private void VariableNumMenuButtonClickMethod(object param)
        {

            if (DevLevel.IsDevLevelBiggerOrEqual(12))
            {
                // A name is preselected only when the text starts with "$", and Replace removes
                // every "$". Example: "$Len" gives "Len", "$A$B" gives "AB", and "x$Len" gives an
                // empty string.
                var curVal = Value.IndexOf('$') == 0 ? Value.Replace("$", "") : string.Empty;

                var tempCallBackHandler = new VariableHistoryTreeHandler(v =>
                {
                    Value = v;
                }, IMOSVARIABLELIST_TYPE.iva_Double, Selection.Text, Selection.Start, Selection.Length);

                // An assigned VarHandler takes precedence over posting a navigation message
                // through the broker.
                if (VarHandler != null)
                {
                    VarHandler.Handle(tempCallBackHandler, curVal, IMOSVARIABLELIST_TYPE.iva_Double);
                }
                else
                {

                    var res = new NavigateItemMessage()
                    {
                        HistoryTreeCallbackHandler = tempCallBackHandler,

                        CurrentType = SelectedObjItemType.SELOBJ_USER_VARIABLENLIST,

                        Data = new System.Collections.Generic.List<int> { (int)IMOSVARIABLELIST_TYPE.iva_Double },
                        FolderItem = curVal,

                        NewOne = true
                    };
                    _messageBroker.TryReceive<INavigateItemMessage>(res);
                }
            }
            else
            {
                // Below level 12 the interface's dialog edits the selected text through ref; Value
                // changes only when it returns true.
                if (_imosInterface != null)
                {
                    var txt = Selection.Text;
                    if (_imosInterface.SelectFormulaEditVariable(ImosVarTyp.iva_Double, ref txt, Selection.Start, Selection.Length, this.UIDispatcher.WindowHandle))
                    {
                        Value = txt;
                        OnPropertyChanged(() => Value);
                    }
                }
            }
        }

        public IVarHandler VarHandler { get; set; }

        private Selection _selection;
        public Selection Selection
        {
            get { return _selection ?? (_selection = new Selection()); }
            set
            {
                _selection = value;
            }
        }

        private void VariableStringMenuButtonClickMethod(object param)
        {
            if (DevLevel.IsDevLevelBiggerOrEqual(12))
            {
                // Same preselection rule as the numeric command.
                var curVal = Value.IndexOf('$') == 0 ? Value.Replace("$", "") : string.Empty;
                var tempCallBackHandler = new VariableHistoryTreeHandler(v =>
                {
                    Value = v;
                }, IMOSVARIABLELIST_TYPE.iva_String, Selection.Text, Selection.Start, Selection.Length);

                if (VarHandler != null)
                {
                    // Same routing as the numeric command, but for the string variable type.
                    VarHandler.Handle(tempCallBackHandler, curVal, IMOSVARIABLELIST_TYPE.iva_String);
                }
                else
                {
                    var res = new NavigateItemMessage()
                    {
                        HistoryTreeCallbackHandler = tempCallBackHandler,

                        CurrentType = SelectedObjItemType.SELOBJ_USER_VARIABLENLIST,

                        Data = new System.Collections.Generic.List<int> { (int)IMOSVARIABLELIST_TYPE.iva_String },
                        FolderItem = curVal,

                        NewOne = true
                    };

                    _messageBroker.TryReceive<INavigateItemMessage>(res);
                }

            }
            else
            {
                if (_imosInterface != null)
                {
                    var txt = Selection.Text;
                    // Same dialog path as the numeric command, with the string variable type.
                    if (_imosInterface.SelectFormulaEditVariable(ImosVarTyp.iva_String, ref txt, Selection.Start, Selection.Length, UIDispatcher.WindowHandle))
                    {
                        Value = txt;
                        OnPropertyChanged(() => Value);
                    }
                }
            }
        }

        protected override void SetVorgabeCommandMethod(object param)
        {
            // The base handling runs first; the following empty write then keeps the default
            // active if the base left it active and it is enabled.
            base.SetVorgabeCommandMethod(param);
            SetValue(string.Empty);
        }

        protected override void SetEmptyStringCommandMethod(object param)
        {
            base.SetEmptyStringCommandMethod(param);
            // After the base handling, the stored text is cleared through SetValue, so the record
            // and the changed flag are updated.
            SetValue(string.Empty);
        }
    }
}
