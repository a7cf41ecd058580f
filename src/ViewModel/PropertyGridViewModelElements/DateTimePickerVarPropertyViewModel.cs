/*
 * Backs a date/time property editor that can hold either a real date-time or free text such as a
 * variable reference. Values are read from and written to the data object through the GetFunc and
 * SetFunc delegates, with cached fields used when these are absent. SelectedValue carries the
 * DateTime form and Value the text form, and each setter raises the other's change notification so
 * both bindings refresh. The variable button opens either the history-tree variable picker,
 * through a handler or a message, or at lower developer levels the formula-edit variable dialog,
 * and writes the result into Value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;
using ElementManagerControl.Services;
using ElementManagerControl.Services.HistoryTree;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.MVVMHelper;
using Telerik.Windows.Controls;
using WPFFramework.Behaviors.Constraints;
using WPFFramework.Behaviors.Model;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Grid variant with no members of its own.
    /// </summary>
    public class GridDateTimePickerVarPropertyViewModel : DateTimePickerVarPropertyViewModel
    {

    }

    public class DateTimePickerVarPropertyViewModel : BasePropertyViewModel, WPFFramework.Behaviors.Constraints.ITrackSelectionAble
    {
        /// <summary>
        /// When set, these delegates take over from the cached fields: GetLength for MaxLength, and
        /// GetFunc and SetFunc for reading and writing the value against ImosData.
        /// </summary>
        public Func<IimosData, int> GetLength;

        public Func<IimosData, Object> GetFunc;

        public Action<IimosData, Object> SetFunc;

        private IDevLevel _devLevel;

        [Flags]
        public enum InputModeFlags
        {
            Date = 1,
            Time = 2
        }

        /// <summary>
        /// Both flags by default, which maps to the combined date-time picker.
        /// </summary>
        private InputModeFlags _inputMode = InputModeFlags.Date | InputModeFlags.Time;

        public InputModeFlags InputMode
        {
            get
            {
                return _inputMode;
            }
            set
            {
                _inputMode = value;
            }
        }

        /// <summary>
        /// Exactly Date or exactly Time selects that Telerik picker; any other combination,
        /// including zero, selects DateTimePicker. Setting a mode not listed in the switch leaves
        /// the flags unchanged.
        /// </summary>
        public InputMode InternalTelerikInputMode
        {
            get
            {
                switch (_inputMode)
                {
                    case InputModeFlags.Date:
                        return Telerik.Windows.Controls.InputMode.DatePicker;
                    case InputModeFlags.Time:
                        return Telerik.Windows.Controls.InputMode.TimePicker;
                    default:
                        return Telerik.Windows.Controls.InputMode.DateTimePicker;
                }
            }
            set
            {
                switch (value)
                {
                    case Telerik.Windows.Controls.InputMode.DatePicker:
                        _inputMode = InputModeFlags.Date;
                        break;
                    case Telerik.Windows.Controls.InputMode.TimePicker:
                        _inputMode = InputModeFlags.Time;
                        break;
                    case Telerik.Windows.Controls.InputMode.DateTimePicker:
                        _inputMode = InputModeFlags.Date | InputModeFlags.Time;
                        break;
                }
            }
        }

        public DateTimePickerVarPropertyViewModel()
            : base()
        {
            ContextMenuVisibility = true;
            EditMenuItemCopyVisibility = true;
            EditMenuItemCutVisibility = true;
            EditMenuItemPasteVisibility = true;
            ImosVariablenVisibility = true; 
        }

        /// <summary>
        /// Resolved lazily from the service locator on first read unless assigned beforehand.
        /// </summary>
        public IDevLevel DevLevel
        {
            get
            {
                if (_devLevel == null)
                    _devLevel = ServiceLocator.Resolve<IDevLevel>();

                return _devLevel;
            }
            set
            {
                _devLevel = value;
            }
        }

        /// <summary>
        /// At developer level 12 or above the variable menu is always enabled. Below that, the
        /// formula-edit interface decides from the current text selection, and without that
        /// interface the menu is disabled.
        /// </summary>
        public override bool IsVarMenuItemEnabled
        {
            get
            {
                if (DevLevel.IsDevLevelBiggerOrEqual(12.0f))
                {
                    return true;
                }
                else
                {
                    bool retValue = false;
                    if (_imosInterface != null)
                    {
                        retValue = _imosInterface.CanSelectFormulaEditVariable(ImosVarTyp.TEMPLATE_ZIEL_PARAMETER, this.Selection.Text, this.Selection.Start, this.Selection.Length);
                    }
                    return retValue;
                }
            }
        }

        public IVarHandler VarHandler { get; set; }

        private int _maxLength;
        public int MaxLength
        {
            get
            {
                if (GetLength != null)
                    return GetLength(ImosData);

                return _maxLength;
            }
            set
            {
                _maxLength = value;
            }
        }
       
        private DateTime? _selectedValue;
        public DateTime? SelectedValue
        {
            get
            {
                if (GetFunc != null)
                {
                    // A stored value that is not a DateTime, such as variable text, reads as null
                    // here.
                    _selectedValue = GetFunc(ImosData) as DateTime?;
                }
                return _selectedValue;
            }
            set
            {
                if (SetFunc != null)
                {
                    SetFunc(ImosData, value);
                }
                // SetProperty runs first so the field is always updated; an unchanged value never
                // clears an earlier true IsChanged.
                IsChanged = SetProperty(ref _selectedValue, value, () => SelectedValue) || IsChanged;
                OnPropertyChanged(() => Value);
            }
        }

        private string _value;
        public string Value
        {
            get
            {
                if (GetFunc != null)
                {
                    Object obj = GetFunc(ImosData);
                    if (obj == null)
                    {
                        _value = null;
                    }
                    else if (obj is DateTime)
                    {
                        // DateTime values are shown as day.month.year hours:minutes; other
                        // non-string types leave the previously cached text in place.
                        _value = ((DateTime)obj).ToString("dd.MM.yyyy HH:mm");
                    }
                    else if (obj is String)
                    {
                        _value = (string)obj;
                    }
                }
                return _value;
            }
            set
            {


                if (SetFunc != null)
                {
                    DateTime dtValue;
                    // Text is parsed with the fixed day.month.year hours:minutes pattern in the
                    // invariant culture first, then with any current-culture format. Text that
                    // parses is stored as a DateTime; anything else, such as a '$' variable
                    // reference, is stored as the raw string.
                    if (value != null && (DateTime.TryParseExact(value, "dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue) || DateTime.TryParse(value, out dtValue)))
                    {
                        SetFunc(ImosData, dtValue);
                    }
                    else
                    {
                        SetFunc(ImosData, value);
                    }
                }

                IsChanged = SetProperty(ref _value, value, () => Value) || IsChanged;
                OnPropertyChanged(() => SelectedValue);
            }
        }

        /// <summary>
        /// Re-raises only the SelectedValue notification, so the picker reads the value again
        /// through GetFunc.
        /// </summary>
        public override void RefreshValue()
        {
            OnPropertyChanged(() => SelectedValue);
        }

        private Selection _selection;
        public Selection Selection
        {
            get
            {
                if (_selection == null)
                    _selection = new Selection();

                return _selection;
            }
            set
            {
                _selection = value;
            }
        }

        protected override void VariableMenuButtonClickMethod(object param)
        {
          

            // New picker: the text after a leading '$' becomes the search filter, so a value
            // '$abc' opens the tree filtered by 'abc'. The handler's callback writes the chosen
            // variable back into Value.
            if (DevLevel.IsDevLevelBiggerOrEqual(12.0f))
            {
                string filter;
                if (Value != null && Value.StartsWith("$"))
                {
                    filter = Value.Substring(1);
                }
                else
                {
                    filter = string.Empty;
                }
                var hHandler = new VariableHistoryTreeHandler((v) =>
                {
                    Value = v;
                },
                ImosVarTyp.TEMPLATE_ZIEL_PARAMETER,
                Selection.Text, 
                Selection.Start,
                Selection.Text.Length);
               

                // A configured VarHandler takes precedence; otherwise a navigation message for
                // template target parameters goes through the message broker.
                if (VarHandler != null)
                {
                    VarHandler.Handle(hHandler, filter, (IMOSVARIABLELIST_TYPE)ImosVarTyp.TEMPLATE_ZIEL_PARAMETER);
                }
                else
                {
                    NavigateItemMessage message = new NavigateItemMessage();
                    message.HistoryTreeCallbackHandler = hHandler;
                    message.CurrentType = EnumShare.SelectedObjItemType.TEMPLATE_ZIEL_PARAMETER;
                    message.Data = new List<int>() { (int)ImosVarTyp.TEMPLATE_ZIEL_PARAMETER };
                    message.FolderItem = filter;
                    message.NewOne = true;
                    _messageBroker.TryReceive<INavigateItemMessage>(message);
                }

            }
            else

            {
                // Legacy path: the dialog edits a copy of the selected text, and only a successful
                // selection replaces Value.
                if (_imosInterface != null)
                {
                    string text = Selection.Text;
                    if (_imosInterface.SelectFormulaEditVariable(ImosVarTyp.TEMPLATE_ZIEL_PARAMETER, ref text, Selection.Start, Selection.Length, UIDispatcher.WindowHandle))
                    {
                        Value = text;
                        OnPropertyChanged(() => Value);
                    }
                }
            }
        }
    }
}
