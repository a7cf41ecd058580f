/*
 * An editable combo box with two context menu commands that insert a numeric or a string variable
 * into the text being typed. Both commands are created on first read and added to Commands. Each
 * click checks DevLevel. At or above level 12 it opens a variable history tree through VarHandler
 * or, without one, by a navigation message through the broker; the picked name goes to
 * TextInserted and is inserted via InsertItemCommandMethod. Below that level it opens the
 * formula-edit variable dialog of _imosInterface with the current Selection and only updates
 * TextInserted.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;
using ElementManagerControl.Services;
using ElementManagerControl.Services.HistoryTree;
using ElementManagerControl.Services.Message;
using EnumShare;
using WPFFramework.Behaviors.Constraints;
using WPFFramework.Behaviors.Model;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using imos.Data;
using imos.MVVMHelper;
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
	public class VarEditableComboBoxPropertyViewModel : EditableComboBoxPropertyViewModel, ITrackSelectionAble
	{
		private IDevLevel _devLevel;

		private ISQLConnect _sqlConnection;

		private RelayCommand _variableNumMenuButtonClick;

		private RelayCommand _variableStringMenuButtonClick;

		public IDevLevel DevLevel
		{
			get
			{
				// Resolved from the ServiceLocator on first read, unless a value was assigned
				// through the setter before that.
				return _devLevel ?? (_devLevel = ServiceLocator.Resolve<IDevLevel>());
			}
			set
			{
				_devLevel = value;
			}
		}

		public ISQLConnect SqlConnection
		{
			get
			{
				return _sqlConnection ?? (_sqlConnection = ServiceLocator.Resolve<ISQLConnect>());
			}
			set
			{
				_sqlConnection = value;
			}
		}

		public VarEditableComboBoxPropertyViewModel(PARTNAMES_TYPE partNamesType)
			: base(partNamesType)
		{
			// The context menu that holds the variable entries is visible from construction on.
			ContextMenuVisibility = true;
		}

		public string VarNumMenuItemText
		{
			get
			{
				// Captions go through Translate with a numeric id and an English fallback text.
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

		public RelayCommand VariableNumMenuButtonClick
		{
			get
			{
				// Built once and added to Commands; later reads return the same instance.
				if (_variableNumMenuButtonClick == null)
				{
					_variableNumMenuButtonClick = new RelayCommand((object prop) => VariableNumMenuButtonClickMethod(prop));
					Commands.Add(_variableNumMenuButtonClick);
				}
				return _variableNumMenuButtonClick;
			}
		}

		public RelayCommand VariableStringMenuButtonClick
		{
			get
			{
				if (_variableStringMenuButtonClick == null)
				{
					_variableStringMenuButtonClick = new RelayCommand((object onlyNames) => VariableStringMenuButtonClickMethod(onlyNames));
					Commands.Add(_variableStringMenuButtonClick);
				}
				return _variableStringMenuButtonClick;
			}
		}

		private void VariableNumMenuButtonClickMethod(object param)
		{
			if (DevLevel.IsDevLevelBiggerOrEqual(12f))
			{
				// Text in TextInserted that starts with '$' opens the tree at that folder, with
				// every '$' removed. Any other text starts at no folder.
				string folderItem = (base.TextInserted.IndexOf('$') == 0) ? base.TextInserted.Replace("$", "") : string.Empty;
				// A pick sets TextInserted and then runs the insert command at once with a null
				// parameter.
				VariableHistoryTreeHandler historyTreeCallbackHandler = new VariableHistoryTreeHandler(delegate(string v)
				{
					base.TextInserted = v;
					InsertItemCommandMethod(null);
				}, IMOSVARIABLELIST_TYPE.IMOSVARIABLELIST_NUM, Selection.Text, Selection.Start, Selection.Length);
				// An injected VarHandler takes over. Otherwise a NavigateItemMessage is sent with
				// NewOne set, carrying the callback, the folder and a data list of 100.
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
				// arg is passed by ref and receives the chosen text. Only a true result updates
				// TextInserted, and on this path the insert command is not run.
				if (_imosInterface.SelectFormulaEditVariable(ImosVarTyp.ImosVarNum, ref arg, Selection.Start, Selection.Length, base.UIDispatcher.WindowHandle))
				{
					base.TextInserted = arg;
					OnPropertyChanged(() => TextInserted);
				}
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
				// Created on first read, so its Text, Start and Length are always there to pass to
				// the tree handler and the dialog.
				return _selection ?? (_selection = new Selection());
			}
			set
			{
				_selection = value;
			}
		}

		private void VariableStringMenuButtonClickMethod(object param)
		{
			if (DevLevel.IsDevLevelBiggerOrEqual(12f))
			{
				// The folder is taken from TextInserted the same way as in the numeric handler.
				string folderItem = (base.TextInserted.IndexOf('$') == 0) ? base.TextInserted.Replace("$", "") : string.Empty;
				// The string variant passes IMOSVARIABLELIST_STRING to both the tree handler and
				// VarHandler.
				VariableHistoryTreeHandler historyTreeCallbackHandler = new VariableHistoryTreeHandler(delegate(string v)
				{
					base.TextInserted = v;
					InsertItemCommandMethod(null);
				}, IMOSVARIABLELIST_TYPE.IMOSVARIABLELIST_STRING, Selection.Text, Selection.Start, Selection.Length);
				if (VarHandler != null)
				{
					VarHandler.Handle(historyTreeCallbackHandler, folderItem, IMOSVARIABLELIST_TYPE.IMOSVARIABLELIST_STRING);
				}
				else
				{
					NavigateItemMessage navigateItemMessage = new NavigateItemMessage();
					navigateItemMessage.HistoryTreeCallbackHandler = historyTreeCallbackHandler;
					// The message keeps the same CurrentType as the numeric path but sends a data
					// list of 120 instead of 100.
					navigateItemMessage.CurrentType = SelectedObjItemType.ElemAuswNumVariable;
					navigateItemMessage.Data = new List<int>
					{
						120
					};
					navigateItemMessage.FolderItem = folderItem;
					navigateItemMessage.NewOne = true;
					_messageBroker.TryReceive<INavigateItemMessage>(navigateItemMessage);
				}
			}
			else if (_imosInterface != null)
			{
				string arg = Selection.Text;
				// Below level 12 the dialog is asked for a string variable instead of a numeric
				// one.
				if (_imosInterface.SelectFormulaEditVariable(ImosVarTyp.ImosVarString, ref arg, Selection.Start, Selection.Length, base.UIDispatcher.WindowHandle))
				{
					base.TextInserted = arg;
					OnPropertyChanged(() => TextInserted);
				}
			}
		}
	}
}
