/*
 * A numeric text box row that also accepts variables. At dev level 12 or higher, the variable menu
 * hands a callback to VarHandler or posts a navigation message. Below that level it opens the imos
 * interface's formula-edit dialog on the current text selection. An empty value counts as valid
 * while the default (Vorgabe) is active.
 */
using System.Collections.Generic;
using imos.Base;
using WPFFramework.ViewModel;
using System;
using WPFFramework.Behaviors.Constraints;
using System.Windows;
using imos.MVVMHelper;
using ElementManagerControl.Services.HistoryTree;
using WPFFramework.HelperClassen;
using WPFFramework.Behaviors.Model;
using EnumShare;
using ElementManagerControl.Services.Message;
using System.Linq.Expressions;
using WPFFramework.Services;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Adds no members; its type alone tells a numeric row's selection message apart from the text
    /// one.
    /// </summary>
    public class NumVarTextBoxSelectionChangedMessage : VarTextBoxSelectionChangedMessage, INumVarTextBoxSelectionChangedMessage
    {
    }

	public class NumVarTextBoxPropertyViewModel : NumBasePropertyViewModel, ITrackSelectionAble
	{
		private IDevLevel	 					_devLevel;
        /// <summary>
        /// Resolved from the service locator on first use unless one was assigned.
        /// </summary>
        public IDevLevel DevLevel { get {return _devLevel ?? (_devLevel = ServiceLocator.Resolve<IDevLevel>());} set {_devLevel = value;}}

		public EventHandler OnValidate;
		private bool _isEmptyValueValid = false;
		private bool _isZeroValueValid = true;
		private bool _isLinDivValid = false;
        private bool _isDescriptorValid;
        private CalculationContextType? _calculationContextType;
	    private Selection _selection;

	    public NumVarTextBoxPropertyViewModel()
		{
			// The variable UI is shown for this row type by default.
			ImosVariablenVisibility = true;
		}

		/// <summary>Writes a text that is already in the record's unit (millimetres), without converting it.</summary>
		public string ValueWithoutConversion
		{
			set
			{
				// Without a SetFunc the text is not stored, but the row is still marked changed
				// and Value is notified.
				SetFunc?.Invoke(ImosData, value);
				IsChanged = true;
				OnPropertyChanged(() => Value);
			}
		}

		protected override void Deinitialize()
		{
			base.Deinitialize();
		}

		public override bool IsVarMenuItemEnabled
		{
			get
			{
				// At level 12 or higher the item is always enabled. Otherwise the interface
				// decides for the current selection, and it is false when no interface is
				// available.
				if (DevLevel.IsDevLevelBiggerOrEqual(12))
				{ return true; }

				var result = false;
				if (_imosInterface != null)
				{
                    result = _imosInterface.CanSelectFormulaEditVariable(ImosVarTyp.iva_Double, Selection.Text, Selection.Start, Selection.Length);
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

		public bool IsEmptyValueValid
		{
			// Empty input is allowed by the flag or whenever the default is active.
			get { return _isEmptyValueValid || IsVorgabeActive; }
			set { _isEmptyValueValid = value; }
		}

		public override bool IsVorgabeActive
		{
			get
			{
				return base.IsVorgabeActive;
			}
			set
			{
				base.IsVorgabeActive = value;
				// IsEmptyValueValid depends on this flag, so the view is told to re-read it.
				OnPropertyChanged(() => IsEmptyValueValid);
			}
		}

		public bool IsZeroValueValid
		{
			get { return _isZeroValueValid; }
			set { _isZeroValueValid = value; }
		}

		public bool IsLinDivValid
		{
			get { return _isLinDivValid; }
			set { _isLinDivValid = value; }
		}

        public bool IsDescriptorValid
		{
			get { return _isDescriptorValid; }
			set { _isDescriptorValid = value; }
		}

        public CalculationContextType? CalculationContextType
        {
            get { return _calculationContextType; }
            set { _calculationContextType = value; }
        }

        public IVarHandler VarHandler { get; set; }

	    public Selection Selection
	    {
	        // Created on first access, so Selection is never null.
	        get { return _selection ?? (_selection = new Selection()); }
	        set
	        {
	            _selection = value;
	        }
	    }

        public void ValidateValue()
		{
			OnValidate?.Invoke(this, EventArgs.Empty);
		}

		protected override void VariableMenuButtonClickMethod(object param)
		{
			if (DevLevel.IsDevLevelBiggerOrEqual(12))
			{
				var curVal = string.Empty;
				// Allow to retrieve the current selected variable
				if (!string.IsNullOrWhiteSpace(Value) && Value.StartsWith("$"))
				{
					// Example: "$Len" gives "Len" to preselect, "$Len+2" gives an empty string,
					// and "12" leaves it empty.
					curVal = Value.Substring(1);
					if (curVal.ContainsAnyOf('$', '+', '-', '*', '/'))
					{
						curVal = string.Empty;
					}
				}
                // The handler carries the current selection, and its callback assigns the chosen
                // variable through the Value setter.
                var tempCallBackHandler = new VariableHistoryTreeHandler(v => Value = v, IMOSVARIABLELIST_TYPE.iva_Double, Selection.Text, Selection.Start, Selection.Length);

                // An assigned VarHandler takes precedence; otherwise a navigation message asking
                // for a new entry in the user variable list is sent through the broker.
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
    
                        Data = new List<int> { (int)IMOSVARIABLELIST_TYPE.iva_Double },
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
                    var text = Selection.Text;
                    // The dialog may rewrite the text through ref; Value is updated only when it
                    // returns true.
                    if (_imosInterface.SelectFormulaEditVariable(ImosVarTyp.iva_Double, ref text, Selection.Start, Selection.Length, UIDispatcher.WindowHandle))
					{
                        Value = text;
						OnPropertyChanged(() => Value);
					}
				}
			}
		}
	}
}
