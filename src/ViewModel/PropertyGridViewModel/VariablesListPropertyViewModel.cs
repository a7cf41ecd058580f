/*
 * Property grid for one variable list record. FillPropertyGrid reads the record by name and builds
 * two groups: a settings group with a single comment text box, and a group that embeds a
 * VariablesListGridViewModel for the list's variables and values. The generic field accessors map
 * FIELD_ID values onto the record, and save, save-as, delete, change tracking and disabling all
 * cover both the record and the embedded grid.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using imos.Data.Model.Basisdaten;
using System.Collections.ObjectModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	public class VariablesListPropertyViewModel : BasePropertyGridViewModel
	{
		#region member
		/// <summary>
		/// Name the grid was filled with. The embedded grid and DeleteData both use this value, not
		/// the record's Name.
		/// </summary>
		string _name = string.Empty;
		#endregion
		#region variables
		protected VariablesListPrinciple _varListPrinciple;
		#endregion

		#region Properties
		/// <summary>
		/// Field identifiers for the generic accessors. COMMENT is the only one.
		/// </summary>
		private enum FIELD_ID
		{
			COMMENT
		}
		#endregion

		#region BasePropertyGridViewModel

		/// <summary>
		/// _name has to be set before CreateProperies runs, because FillVariablesListSettings
		/// builds the embedded grid from _name. Name is taken from the record whenever one exists,
		/// and both header images are cleared.
		/// </summary>
		public override void FillPropertyGrid(string name)
		{
			_name = name; // important that this is here!

			LoadVariablenListData(name);

			if (_varListPrinciple != null)
			{
				this.Name = _varListPrinciple.Name;
			}
			Image1 = null;
			Image2 = null;
			CreateProperies();
		}

		#endregion

		#region Methods LoadData

		/// <summary>
		/// Creates the record on first use and reads it again by name on each call.
		/// </summary>
		public virtual void LoadVariablenListData(string matName)
		{
			if (_varListPrinciple == null)
			{
				_varListPrinciple = new VariablesListPrinciple(_sqlConnect);
			}

            _varListPrinciple.Read(matName);
		}

	
		#endregion

		#region Create GroupProperties

		/// <summary>
		/// Each call builds new groups and a new embedded grid and destroys the old properties
		/// before assigning the new ones.
		/// </summary>
		public void CreateProperies()
		{
			ObservableCollection<BasePropertyViewModel> linkedProperties = new ObservableCollection<BasePropertyViewModel>();

			// Default Settings 
			GroupPropertyViewModel grpDefault = FillDefaultSettings();
			linkedProperties.Add(grpDefault);

			//Liste der Werte 
			GroupPropertyViewModel grpListe = FillVariablesListSettings();
			linkedProperties.Add(grpListe);
			
			DestroyProperties();
			this.Properties = linkedProperties;
			OnPropertyChanged(() => this.Properties);
			OnPropertyChanged(() => PropertyGridVisible);
		}

		#region list all properties

		public GroupPropertyViewModel FillDefaultSettings()
		{
			GroupPropertyViewModel tmpPropertyGroup = new GroupPropertyViewModel
			{
				Label = Translate(19713, "Grundeinstellungen"),
				Properties =
				{
					CreateTextBox<FIELD_ID>(1225, "Kommentar", FIELD_ID.COMMENT, _varListPrinciple),
				},
				IsExpanded = true
			};

			return tmpPropertyGroup;
		}

	
		VariablesListGridViewModel _variablesListGrid;
		/// <summary>
		/// Each call replaces _variablesListGrid. The grid is built for _name and shown as the
		/// group's SnapIn.
		/// </summary>
		public GroupPropertyViewModel FillVariablesListSettings()
		{
			GroupWithUserControlPropertyViewModel tmpPropertyGroup = new GroupWithUserControlPropertyViewModel
			{
				Label = Translate(16622, "Variablen Liste"),
			};

			

			_variablesListGrid = new VariablesListGridViewModel(_sqlConnect, _name);
			tmpPropertyGroup.SnapIn = _variablesListGrid;

			return tmpPropertyGroup;
		}

		

		#endregion



		#endregion


		/// <summary>
		/// Besides the base properties, the embedded grid is switched off through its Enabled flag.
		/// </summary>
		public override void DisableTheProperties()
		{
			base.DisableTheProperties();

			if (_variablesListGrid != null)
			{
				_variablesListGrid.Enabled = false;
			}

		}

		/// <summary>
		/// The embedded grid is disposed and released before the base teardown.
		/// </summary>
		protected override void Deinitialize()
		{
			if (_variablesListGrid != null)
			{
				_variablesListGrid.Dispose();
				_variablesListGrid = null;
			}
			
			base.Deinitialize();

		}

		/// <summary>
		/// Reports a change if the base properties or the embedded grid have one.
		/// </summary>
		protected override bool GetDataChanged()
		{
			var changed = base.GetDataChanged();

			if (!changed)
			{
				if (_variablesListGrid != null)
				{
					changed = _variablesListGrid.DataChanged;
				}
			}

			return changed;

			
		}

		#region Properties set field values
		public override ImosDataBase GetMainDataBaseItem()
		{
			return _varListPrinciple;
			
		}		

		#region PropertyGridViewModelBase

		/// <summary>
		/// The generic accessors throw NotSupportedException unless the id is a FIELD_ID and the
		/// data is an IVariablesListPrinciple, so they serve only text boxes created with FIELD_ID
		/// in this class.
		/// </summary>
		protected override string GetStringValue<T>(IimosData fields, T type)
		{
			var fieldId = type as FIELD_ID?;

			if (fieldId == null || !(fields is IVariablesListPrinciple))
				throw new NotSupportedException();

			return GetStringValue((IVariablesListPrinciple)fields, fieldId.Value);
		}

		/// <summary>
		/// Unknown ids return an empty string.
		/// </summary>
		private string GetStringValue(IVariablesListPrinciple principle, FIELD_ID type)
		{
			string res = string.Empty;

			switch (type)
			{
				case FIELD_ID.COMMENT:
					res = principle.Comment;
					break;
				default:
					break;
			}

			return res;
		}

		protected override ImageSource GetImage<T>(IimosData fields, T type)
		{
			var fieldId = type as FIELD_ID?;

			if (fieldId == null || !(fields is IVariablesListPrinciple))
				throw new NotSupportedException();

			return GetImage((IVariablesListPrinciple)fields, fieldId.Value);
		}

		/// <summary>
		/// COMMENT gets the document-manager comment icon; any other id gets null.
		/// </summary>
		private ImageSource GetImage(IVariablesListPrinciple material, FIELD_ID type)
		{
			ImageSource res = null;

			switch (type)
			{
				case FIELD_ID.COMMENT:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_DOCMAN_KOMMENTAR);				
					break;
				default:
					break;
			}

			return res;
		}

		protected override int GetStringLength<T>(IimosData fields, T type)
		{
			var fieldId = type as FIELD_ID?;

			if (fieldId == null || !(fields is IVariablesListPrinciple))
				throw new NotSupportedException();

			return GetStringLength((IVariablesListPrinciple)fields, fieldId.Value);
		}

		/// <summary>
		/// The maximum length is the column size of the COMMENT field in _varListPrinciple. Other
		/// ids log an error and return 0.
		/// </summary>
		private int GetStringLength(IVariablesListPrinciple principle, FIELD_ID type)
		{
			int res;

			switch (type)
			{
				case FIELD_ID.COMMENT:
					res = _varListPrinciple.GetFieldInfo("COMMENT").ColumnSize;
					break;
				default:
					imosLogging.Log(CoderE.VIEWMODEL, SeverityE.ERROR, string.Format("VariablesListPropertyViewModel.GetStringLength(IVariablesListPrinciple, FIELD_ID): type {0} not implemented, res == 0", type));
					res = 0;
					break;
			}

			return res;
		}

		protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
		{
			var fieldId = type as FIELD_ID?;

			if (fieldId == null || !(fields is IVariablesListPrinciple))
				throw new NotSupportedException();

			SetStringValue((IVariablesListPrinciple)fields, fieldId.Value, newValue);
		}

		/// <summary>
		/// The new value is written to _varListPrinciple, whatever object is passed in.
		/// </summary>
		private void SetStringValue(IVariablesListPrinciple material, FIELD_ID type, string newValue)
		{
			switch (type)
			{
				case FIELD_ID.COMMENT:					
					_varListPrinciple.Comment = newValue;
					break;
				default:
					break;
			}
		}
		#endregion

		#endregion

		#region Methods, which should be in interface
		/// <summary>
		/// A record flagged Sys is reported as write protected; without a loaded record the status
		/// is NONE.
		/// </summary>
		public ContentBaseItemViewModel.StatusFlags GetStatus()
		{
			var status = ContentBaseItemViewModel.StatusFlags.NONE;

			if (_varListPrinciple != null)
			{
				if (_varListPrinciple.Sys)
				{
					status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
				}
			}

			return status;
		}

		/// <summary>
		/// The record is updated before the embedded grid saves its own data.
		/// </summary>
		public void SaveData()
		{
			if (_varListPrinciple != null)
			{
				((ImosDataBase)_varListPrinciple).Update();
			}

			if (_variablesListGrid != null)
			{
				_variablesListGrid.Save();
			}
		}

		/// <summary>
		/// The record is renamed in memory and inserted as a new row, and the embedded grid then
		/// saves its data under the new name as well.
		/// </summary>
		public void SaveAs(string newname)
		{
			if (_varListPrinciple != null)
			{
				_varListPrinciple.Name = newname;
				((ImosDataBase)_varListPrinciple).Insert();
			}

			if (_variablesListGrid != null)
			{
				_variablesListGrid.SaveAs(newname);
			}
		}

		/// <summary>
		/// Deletes the stored record under _name (temporary = false) only when a name was loaded,
		/// and then lets the embedded grid delete its values.
		/// </summary>
		public void DeleteData(ISQLConnect sqlConnect)
		{

			if (!string.IsNullOrEmpty(_name))
			{
				VariablesListPrinciple.Delete(sqlConnect, _name, false);
			}

			if (_variablesListGrid != null)
			{
				_variablesListGrid.Delete();
			}
		}
		#endregion
	}
}
