/*
 * Editable favorite combo box view model whose value can name variables. Its two variable menu
 * commands put the variable list type and the tracked text selection into a NavigateItemMessage.
 * The message carries a history tree handler whose callback writes the chosen value back through
 * Value, and it is handed to the message broker. The Value setter stores the text through SetFunc
 * or the local field, matches it to a list item by name, refreshes favorites when the value
 * qualifies, selects the match and reports the change. IsVarMenuItemEnabled enables the menu by
 * developer level or by whether the selection can take a variable.
 */
using ElementManagerControl.Model;
using ElementManagerControl.Services;
using ElementManagerControl.Services.HistoryTree;
using ElementManagerControl.Services.Message;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Linq;
using WPFFramework;
using WPFFramework.Behaviors.Model;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class FavoriteVarEditableComboBoxPropertyViewModel : FavoriteEditableComboBoxPropertyViewModel, WPFFramework.Behaviors.Constraints.ITrackSelectionAble
    {
        private IDevLevel _devLevel;
        /// <summary>
        /// Resolved from the service locator on first read, unless a value was assigned before
        /// that.
        /// </summary>
        public IDevLevel DevLevel
        {
            get
            {
                if (_devLevel == null) { _devLevel = ServiceLocator.Resolve<IDevLevel>(); }
                return _devLevel;
            }
            set
            {
                _devLevel = value;
            }
        }
        public string VarNumMenuItemText
        {
            get
            {
                return Translate(1277,"Variables (Numeric)");
            }
        }
        public string VarStringMenuItemText
        {
            get
            {
                return Translate(1278,"Variables (String)");
            }
        }

        private RelayCommand _variableNumMenuButtonClick;
        /// <summary>
        /// Created lazily and added to Commands on first access, like the string variant below.
        /// </summary>
        public RelayCommand VariableNumMenuButtonClick
        {
            get
            {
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
                if (_variableStringMenuButtonClick == null)
                {
                    _variableStringMenuButtonClick = new RelayCommand(VariableStringMenuButtonClickMethod);
                    Commands.Add(_variableStringMenuButtonClick);
                }
                return _variableStringMenuButtonClick;
            }
        }

        private Selection _selection;
        /// <summary>
        /// Created empty whenever the field is null, so the menu commands and IsVarMenuItemEnabled
        /// always get a selection to read Text, Start and Length from.
        /// </summary>
        public Selection Selection
        {
            get
            {
                if (_selection == null)
                {
                    _selection = new Selection();
                }
                return _selection;
            }
            set
            {
                _selection = value;
            }
        }

        private void VariableNumMenuButtonClickMethod(object param)
        {
                // The callback assigns the picked variable through the Value setter, so item
                // matching, favorites and change reporting run just as they do for typed input.
                VariableHistoryTreeHandler his = new VariableHistoryTreeHandler(v => Value = v, IMOSVARIABLELIST_TYPE.NUMERISCH, Selection.Text, Selection.Start, Selection.Length);
                NavigateItemMessage message = new NavigateItemMessage();
                message.HistoryTreeCallbackHandler = his;
                message.CurrentType = EnumShare.SelectedObjItemType.BestellElement;
                message.Data = new System.Collections.Generic.List<int> { (int)IMOSVARIABLELIST_TYPE.NUMERISCH };
                // Only a value starting with '$' seeds the folder item. Replace drops every '$',
                // so "$Width" gives "Width" and "$a$b" gives "ab"; any other value leaves the
                // folder item empty.
                if (Value.IndexOf('$') == 0)
                {
                    message.FolderItem = Value.Replace("$", "");
                }
                else
                {
                    message.FolderItem = string.Empty;
                }
                message.NewOne = true;
                _messageBroker.TryReceive(message);
        }

        /// <summary>
        /// Builds the same request as the numeric variant, but for the alphanumeric list type.
        /// </summary>
        private void VariableStringMenuButtonClickMethod(object param)
        {
            VariableHistoryTreeHandler his = new VariableHistoryTreeHandler(v => Value = v, IMOSVARIABLELIST_TYPE.ALPHANUMERISCH, Selection.Text, Selection.Start, Selection.Length);
            NavigateItemMessage message = new NavigateItemMessage();
            message.HistoryTreeCallbackHandler = his;
            message.CurrentType = EnumShare.SelectedObjItemType.BestellElement;
            message.Data = new System.Collections.Generic.List<int> { (int)IMOSVARIABLELIST_TYPE.ALPHANUMERISCH };
            if (Value.IndexOf('$') == 0)
            {
                message.FolderItem = Value.Replace("$", "");
            }
            else
            {
                message.FolderItem = string.Empty;
            }
            message.NewOne = true;
            _messageBroker.TryReceive(message);
        }

        /// <summary>
        /// Turns on the context menu, variable entry and the copy, cut and paste edit items for
        /// this control.
        /// </summary>
        public FavoriteVarEditableComboBoxPropertyViewModel()
            : base()
        {
            ContextMenuVisibility = true;
            ImosVariablenVisibility = true;
            EditMenuItemCopyVisibility = true;
            EditMenuItemCutVisibility = true;
            EditMenuItemPasteVisibility = true;
        }

        public override bool IsVarMenuItemEnabled
        {
            get
            {
                // A developer level of at least 12 enables the menu outright. Below that, the data
                // interface decides from the numeric list type and the current selection, and a
                // missing interface gives false.
                if (DevLevel.IsDevLevelBiggerOrEqual(12))
                {
                    return true;
                }
                bool result = false;
                if (_imosInterface != null)
                {
                    result = _imosInterface.CanSelectFormulaEditVariable((ImosVarTyp)(int)IMOSVARIABLELIST_TYPE.NUMERISCH, Selection.Text, Selection.Start, Selection.Length);
                }
                return result;
            }
        }

        /// <summary>
        /// Reads true while IsVorgabeActive is true, even if it was set to false, so the active
        /// default overrides the stored flag.
        /// </summary>
        public bool IsEmptyValueValid
        {
            get
            {
                return _isEmptyValueValid || IsVorgabeActive;
            }
            set
            {
                _isEmptyValueValid = value;
            }
        }
        public bool IsZeroValueValid
        {
            get
            {
                return _isZeroValueValid;
            }
            set
            {
                _isZeroValueValid = value;
            }
        }
        public bool IsLinDivValid
        {
            get
            {
                return _isLinDivValid;
            }
            set
            {
                _isLinDivValid = value;
            }
        }
        public bool IsDescriptorValid
        {
            get
            {
                return _isDescriptorValid;
            }
            set
            {
                _isDescriptorValid = value;
            }
        }
        public CalculationContextType? CalculationContextType
        {
            get
            {
                return _calculationContextType;
            }
            set
            {
                _calculationContextType = value;
            }
        }

        public string[] SeparatorItems
        {
            get
            {
                return _separatorItems;
            }
            private set
            {
                _separatorItems = value;
            }
        }
        /// <summary>
        /// All validity flags start true until a caller sets them.
        /// </summary>
        private bool _isEmptyValueValid = true;
        private bool _isZeroValueValid = true;
        private bool _isLinDivValid = true;
        private bool _isDescriptorValid = true;
        private CalculationContextType? _calculationContextType;
        /// <summary>
        /// Protected so that subclasses can fill the list that SeparatorItems exposes read-only to
        /// outside callers.
        /// </summary>
        protected string[] _separatorItems;

        public override string Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // A null value is ignored entirely, leaving the stored value and the selection
                // unchanged.
                if (value == null)
                {
                    return;
                }
                // With SetFunc the value goes to the data object; otherwise it goes into _value.
                // In that case the previous _value is put back before SetProperty below, so the
                // change is detected and reported.
                var previousValue = _value;
                if (SetFunc != null)
                {
                    SetFunc(this.ImosData, value);
                }
                else _value = value;
                // Exact, case-sensitive name match; null when no item has that name.
                DataListElement data = Items.FirstOrDefault(i => string.Equals(i.Name, value));
                // Favorites are left alone when the value matches the default item while defaults
                // are enabled, or when it matches the empty element.
                if (!IsVorgabeEnabled || data != VorgabeItem)
                {
                    if (EmptyElement == null || data != EmptyElement)
                    {
                        // For internal variables, only a '#'-prefixed value that names an existing
                        // internal item updates favorites; other list types always do. TrimStart
                        // removes every leading '#', so "##Len" is looked up as "Len".
                        if ((FavoriteType != EnumShare.FavoriteListType.VARIABLESINTERN) || (value.StartsWith("#") && ExistsItemIntern(value.TrimStart('#'), FavoriteType)))
                        {
                            ActualizeFavorites(value.TrimStart('#'), FavoriteType);
                            // The lookup is repeated after the favorites update, so an item that
                            // is present only afterwards can still be selected.
                            if (data == null)
                            {
                                data = Items.FirstOrDefault(i => string.Equals(i.Name, value));
                            }
                        }
                    }
                }
                // Null here clears the selection when the text matches no item.
                SelectedItem = data;
                if (SetFunc == null) _value = previousValue;
                // ORing with the old flag keeps IsChanged true once it is set, even when this
                // assignment changes nothing.
                IsChanged = SetProperty(ref _value, value, () => Value) || IsChanged;
                // Recomputed after the selection is made, so it follows the item actually chosen.
                IsVorgabeActive = IsVorgabeEnabled && _selectedItem == VorgabeItem;
            }
        }
    }
}
