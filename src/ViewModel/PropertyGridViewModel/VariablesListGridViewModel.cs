/*
 * Hosts a variable list as two views, a design-spec tree of variables and an editable list of the
 * values stored under the list's name. Both views are built when the object is constructed. Change
 * tracking and Save, SaveAs and Delete work through the values view, and Deinitialize disposes
 * both views and clears the snap-in properties bound by the host.
 */
using EnumShare;
using imos.Base;
using imos.Data;
using imos.MVVMHelper;
using imos.Data.Model.Basisdaten;
using System.Windows;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ViewModel;
using WPFFramework.Services.Message;
using imos.Data.Services.Data;
using Telerik.Windows.Controls.GridView;
using ElementManagerControl.Dialogs.Variable.Model;
using ElementManagerControl.Dialogs;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler;
using ElementManagerControl.Dialogs.VariableDesignSpecs.ViewModel;
using WPFFramework;
using Telerik.Windows.Data;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	public class VariablesListGridViewModel : ViewModelBaseDisposable
	{
		#region private attribute
		/// <summary>
		/// Connection passed to the values view; the tree view does not receive it.
		/// </summary>
		ISQLConnect _sqlConnect;
		#endregion

		#region public properties
		public bool Enabled { get; set; }
		

		/// <summary>
		/// Both child views are created by FillPropertyGrid and disposed and set to null in
		/// Deinitialize.
		/// </summary>
		VariablesListValuesViewModel _valuesViewModel;
		VariablesListTreeViewMode _treeViewMode;

		ViewModelBase _snapInVarTree;
		public ViewModelBase SnapInVarTree { get { return _snapInVarTree; } set { SetProperty(ref _snapInVarTree, value, () => SnapInVarTree); } }

		ViewModelBase _snapInVarValues;
		public ViewModelBase SnapInVarValues { get { return _snapInVarValues; } set { SetProperty(ref _snapInVarValues, value, () => SnapInVarValues); } }


		#endregion

		string _name = string.Empty;
		
		/// <summary>
		/// The views are built right away, so the object is ready to show as soon as it is
		/// constructed.
		/// </summary>
		public VariablesListGridViewModel(ISQLConnect sqlConnect, string name)
		{
			this.Enabled = true;
			_name = name;
			_sqlConnect = sqlConnect;

			FillPropertyGrid(_name);
		}


		/// <summary>
		/// Reports a change if this object or the values view has one. The tree view is not
		/// checked.
		/// </summary>
		protected override bool GetDataChanged()
		{
			var changed = base.GetDataChanged();

			if (!changed)
			{
				if (_valuesViewModel != null)
				{
					changed = _valuesViewModel.DataChanged;
				}
			}

			return changed;
		}
		protected override void Initialize()
		{
			base.Initialize();
			Enabled = true;


		}
		protected override void Deinitialize()
		{
			if (_valuesViewModel != null)
			{
				_valuesViewModel.Dispose();
				_valuesViewModel = null;
			}
			if (_treeViewMode != null)
			{
				_treeViewMode.Dispose();
				_treeViewMode = null;
			}


			SnapInVarTree = null;
			SnapInVarValues = null;
		}

		public void FillPropertyGrid(string name)
		{
			// The dialog model's Spec comes from the constructor's _name, while the values view
			// below uses the name parameter; the constructor passes the same value to both.
			VariableDialogModel variableDialogModel = new VariableDialogModel();
			variableDialogModel.Spec = _name;

			// The design-spec service works on the dialog model's OrderSpecs, so the model has to
			// exist before the service and the tree are built.
			DesignSpecService designSpecService = new DesignSpecService(new DesignSpecPrincipleData(),
				variableDialogModel.OrderSpecs);

			VariableDialogModelService variableDialogModelService = new VariableDialogModelService(variableDialogModel, designSpecService);

			WertesatzModelService wertesatzModelService = new WertesatzModelService();

			VariableModelService variableModelService = new VariableModelService();

			_treeViewMode = new VariablesListTreeViewMode(
				variableModelService,
				variableDialogModelService, 
				wertesatzModelService, 
				designSpecService, 
				variableDialogModel, 
				new EmVarHandler(),
				new EmFavoriteHandler());

			// Missing nodes are added before the tree is published through SnapInVarTree.
			_treeViewMode.InitMissingNodes();

			SnapInVarTree = _treeViewMode;
			
			
			_valuesViewModel = new VariablesListValuesViewModel(_sqlConnect, name);
			SnapInVarValues = _valuesViewModel;


		}
		/// <summary>
		/// Save, SaveAs and Delete act only on the values view and do nothing once Deinitialize has
		/// cleared it.
		/// </summary>
		public void Save()
		{
			if (_valuesViewModel != null)
			{
				_valuesViewModel.Save();
			}
		}

		public void SaveAs(string name)
		{
			if (_valuesViewModel != null)
			{
				_valuesViewModel.SaveAs(name);
			}
		}

		public void Delete()
		{
			if (_valuesViewModel != null)
			{
				_valuesViewModel.Delete();
			}
		}
	}
}
