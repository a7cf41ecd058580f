/*
 * A numeric text box property view model that lets the user pick a numeric variable for the
 * selection being edited. Validation goes to whoever subscribes to OnValidate, which ValidateValue
 * raises. The variable button takes one of two paths decided by DevLevel. At or above level 12 it
 * opens a variable history tree, through VarHandler or by sending a navigation message, and the
 * picked name replaces Value. Below that level it asks _imosInterface for its formula-edit
 * variable dialog, passing the current Selection text, start and length.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;
using ElementManagerControl.Services;
using ElementManagerControl.Services.HistoryTree;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using WPFFramework.Behaviors.Constraints;
using WPFFramework.Behaviors.Model;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using imos.MVVMHelper;
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
	public class CommentNumVarTextBoxPropertyViewModel : NumBasePropertyViewModel, ITrackSelectionAble
	{
		private IDevLevel _devLevel;

		private string _watermark = string.Empty;

		private bool _isZeroValueValid = true;

		public IDevLevel DevLevel
		{
			get
			{
				// Resolved from the ServiceLocator on first read, unless a value was assigned
				// before that.
				return _devLevel ?? (_devLevel = ServiceLocator.Resolve<IDevLevel>());
			}
			set
			{
				_devLevel = value;
			}
		}

		public EventHandler OnValidate;

		public CommentNumVarTextBoxPropertyViewModel()
		{
			ImosVariablenVisibility = true;
		}

		protected override void Deinitialize()
		{
			base.Deinitialize();
		}

		public void ValidateValue()
		{
			if (this.OnValidate != null)
			{
				this.OnValidate(this, EventArgs.Empty);
			}
		}

		public override bool IsVarMenuItemEnabled
		{
			get
			{
				// At or above level 12 the menu item is always enabled. Below it, the interface
				// decides whether the current selection can take a numeric variable, and the
				// result is false when there is no interface.
				if (DevLevel.IsDevLevelBiggerOrEqual(12f))
				{
					return true;
				}
				bool result = false;
				if (_imosInterface != null)
				{
					result = _imosInterface.CanSelectFormulaEditVariable(ImosVarTyp.ImosVarNum, Selection.Text, Selection.Start, Selection.Length);
				}
				return result;
			}
		}

		public string Watermark
		{
			get
			{
				return _watermark;
			}
			set
			{
				_watermark = value ?? string.Empty;
			}
		}

		public bool HasWatermark => !string.IsNullOrEmpty(Watermark);

		private bool _isEmptyValueValid
		{
			get;
			set;
		}

		public bool IsEmptyValueValid
		{
			get
			{
				// A watermark makes an empty value acceptable. With _isEmptyValueValid false and
				// Watermark "0", this returns true.
				return _isEmptyValueValid || HasWatermark;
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

		private bool _isLinDivValid
		{
			get;
			set;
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

		private bool _isDescriptorValid
		{
			get;
			set;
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

		public IVarHandler VarHandler
		{
			get;
			set;
		}

		private Selection _selection
		{
			get;
			set;
		}

		public Selection Selection
		{
			get
			{
				// Created on first read, so callers never get null. Assigning null makes the next
				// read create a fresh Selection.
				return _selection ?? (_selection = new Selection());
			}
			set
			{
				_selection = value;
			}
		}

		protected override void VariableMenuButtonClickMethod(object param)
		{
			if (DevLevel.IsDevLevelBiggerOrEqual(12f))
			{
				// A value starting with '$' names a folder, and every '$' is removed: "$Length"
				// gives "Length" and "$a$b" gives "ab". Any other value gives an empty folder.
				string folderItem = (Value.IndexOf('$') == 0) ? Value.Replace("$", "") : string.Empty;
				// When the tree reports a pick, the callback writes the chosen variable straight
				// into Value.
				VariableHistoryTreeHandler historyTreeCallbackHandler = new VariableHistoryTreeHandler(delegate(string v)
				{
					Value = v;
				}, IMOSVARIABLELIST_TYPE.IMOSVARIABLELIST_NUM, Selection.Text, Selection.Start, Selection.Length);
				// An injected VarHandler takes precedence. Without one, the request goes out
				// through the message broker with NewOne set and a data list of 100.
				if (VarHandler != null)
				{
					VarHandler.Handle(historyTreeCallbackHandler, folderItem, IMOSVARIABLELIST_TYPE.IMOSVARIABLELIST_NUM);
				}
				else
				{
					NavigateItemMessage navigateItemMessage = new NavigateItemMessage();
					navigateItemMessage.HistoryTreeCallbackHandler = historyTreeCallbackHandler;
					navigateItemMessage.CurrentType = SelectedObjItemType.ElemAuswNumVariable;
					navigateItemMessage.Data = new List<int>
					{
						100
					};
					navigateItemMessage.FolderItem = folderItem;
					navigateItemMessage.NewOne = true;
					_messageBroker.TryReceive<INavigateItemMessage>(navigateItemMessage);
				}
			}
			else if (_imosInterface != null)
			{
				string arg = Selection.Text;
				// arg is passed by ref and receives the dialog result. Value changes only when the
				// dialog returns true, and a change notification for Value follows.
				if (_imosInterface.SelectFormulaEditVariable(ImosVarTyp.ImosVarNum, ref arg, Selection.Start, Selection.Length, base.UIDispatcher.WindowHandle))
				{
					Value = arg;
					OnPropertyChanged(() => Value);
				}
			}
		}
	}
}
