/*
 * Backs a property grid that edits one ACadTable record chosen by name. FillPropertyGrid loads the
 * record into the shared _acadTable field, then CreateProperies builds one settings group whose
 * editors are keyed by FIELD_ID values. The value and image overrides receive such a key and map
 * it to a table column; any other key type, or data that is not an IACadTable, throws
 * NotSupportedException. SaveData, SaveAs, GetStatus and GetMainDataBaseItem all work on that same
 * loaded instance, while the static DeleteData works by name alone.
 */
using ContentBaseItemViewModel=ElementManagerControl.ViewModel.ContentBaseItemViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;


using ElementManagerControl.HelperClassen;
using WPFFramework.ViewModel;
using WPFFramework.HelperClassen;
using imos.Data;
using imos.Data.Model.Basisdaten;
using EnumShare;
using System.Resources;
using imos.MVVMHelper;
using System.Windows.Media;
using System.Security.Cryptography;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	public partial class Ausgaben_TabellenPropertyGridViewModel : BasePropertyGridViewModel
	{
		private IimosFavoriteList _favouriteList;
		protected imos.Data.Model.Basisdaten.ACadTable _acadTable;

		#region Constructors
		//Default constructor
		public Ausgaben_TabellenPropertyGridViewModel()
		{
			ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
		}
		#endregion

		#region Overridden Methods
		protected override void Initialize()
		{
			base.Initialize();
		}

		protected override void Deinitialize()
		{
			base.Deinitialize();
		}

		public override void FillPropertyGrid(string name)
		{
			// Both images are reset before the load, so the grid shows none left over from a
			// previously filled record.
			Image1 = null;
			Image2 = null;

			LoadACadTableData(name);

			// With the base LoadACadTableData the field is always set by this point; the check
			// matters only for overrides of that virtual method.
			if (_acadTable != null)
			{
				Name = _acadTable.Name;

				CreateProperies();
			}

		}

		public void CreateProperies()
		{
			ObservableCollection<BasePropertyViewModel> propertyCategories = new ObservableCollection<BasePropertyViewModel>();

			var defaultSettingProperties = FillDefaultSettings();

			defaultSettingProperties.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);

			propertyCategories.Add(defaultSettingProperties);
			// The new group is built before the old properties are destroyed, and Properties is
			// replaced as a whole collection, so the two notifications below make bindings re-read
			// both Properties and PropertyGridVisible.
			DestroyProperties(); //Clean up and destroy existing properties
			Properties = propertyCategories;
			OnPropertyChanged(() => Properties);

			OnPropertyChanged(() => PropertyGridVisible);
		}

		/// <summary>
		/// The settings of the table: its description text, its table style and its SQL query. The
		/// table styles are those of the host's CAD drawing, which is not here: the style list is
		/// empty and a stored style is kept as it is.
		/// </summary>
		public GroupPropertyViewModel FillDefaultSettings()
		{
			GroupPropertyViewModel group = new GroupPropertyViewModel();
			group.Label = Translate(19713, "Grundeinstellungen");
			group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

			group.Properties.Add(CreateTextBox("Beschreibungstext", FIELD_ID.TEXT, _acadTable));
			group.Properties.Add(CreateComboBox("Tabellenstil", FIELD_ID.TABLESTYLE, _acadTable, new ObservableCollection<DataListElement>()));
			group.Properties.Add(CreateTextBox("SQL-Abfrage", FIELD_ID.SQLQUERY, _acadTable));

			return group;
		}

		/// <summary>
		/// Example: a loaded table with Sys true yields DATA_WRITE_PROTECTED; with no table loaded,
		/// or with Sys false, the result is NONE.
		/// </summary>
		public ContentBaseItemViewModel.StatusFlags GetStatus()
		{
			ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

			if (_acadTable != null)
			{
				if (_acadTable.Sys) status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
			}

			return status;
		}

		public void SaveData()
		{
			if (_acadTable != null)
			{
				_acadTable.Update();
			}
		}

		/// <summary>
		/// The in-memory record is renamed and then inserted, so afterwards _acadTable carries
		/// newname and later SaveData calls act on the object under that name.
		/// </summary>
		public void SaveAs(string newname)
		{
			if (_acadTable != null)
			{
				_acadTable.Name = newname;

				_acadTable.Insert();
			}
		}

		/// <summary>
		/// Static, so it needs no loaded record. The table row is deleted only for a non-empty
		/// name, while the favourite entry is removed by name whenever a favourite list can be
		/// resolved.
		/// </summary>
		public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
		{
			if (!string.IsNullOrEmpty(name))
			{
				ACadTable.Delete(sqlConnect, name, temporary);
			}

			IimosFavoriteList fav;
			if (ServiceLocator.TryResolve<IimosFavoriteList>(out fav))
			{
				fav.RemoveFavourite(FavoriteListType._ACADT, name);
			}
		}

		/// <summary>
		/// Creates the record lazily, filled by ReadEmptyFields instead of Read, so callers get a
		/// blank record when nothing was loaded; an already loaded record is returned as it is.
		/// </summary>
		public override ImosDataBase GetMainDataBaseItem()
		{
			if (_acadTable == null)
			{
				_acadTable = new ACadTable(_sqlConnect);

				_acadTable.ReadEmptyFields();
			}

			return _acadTable;
		}

		public virtual void LoadACadTableData(string name)
		{
			// The instance is created once and reused, so each call reads into the same object
			// that FillPropertyGrid, the save methods and the value overrides share.
			if (_acadTable == null) _acadTable = new imos.Data.Model.Basisdaten.ACadTable(_sqlConnect);

			_acadTable.Read(name);
		}
		#endregion

		#region Convert Lists [DB-Text in ListView]

		protected override string GetStringValue<T>(imos.Data.IimosData fields, T type)
		{
			// type arrives as a generic T; the as-cast gives null for anything that is not a
			// FIELD_ID, and that case throws NotSupportedException.
			FIELD_ID? field_id = type as FIELD_ID?;

			if (field_id == null || !(fields is IACadTable))
				throw new NotSupportedException();

			imos.Data.Model.Basisdaten.IACadTable acadTable = (imos.Data.Model.Basisdaten.IACadTable)fields;

			string value = string.Empty;

			// TABLESTYLE is not handled here and returns an empty string; its value comes from
			// GetComboBoxValue instead.
			switch (field_id.Value)
			{
				case FIELD_ID.TEXT:
					value = acadTable.Text;
					break;
				case FIELD_ID.SQLQUERY:
					value = acadTable.SqlQuery;
					break;
			}

			return value;
		}

		protected override object GetComboBoxValue<T>(imos.Data.IimosData fields, T type)
		{
			FIELD_ID? field_id = type as FIELD_ID?;

			if (field_id == null || !(fields is IACadTable))
				throw new NotSupportedException();

			imos.Data.Model.Basisdaten.IACadTable acadTable = (imos.Data.Model.Basisdaten.IACadTable)fields;

			object value = null;

			// Only TABLESTYLE has a combo value; the text fields return null.
			switch (field_id.Value)
			{
				case FIELD_ID.TABLESTYLE:
					value = _acadTable.TableStyle;
					break;
			}

			return value;
		}

		protected override System.Windows.Media.ImageSource GetImage<T>(IimosData fields, T type)
		{
			FIELD_ID? field_id = type as FIELD_ID?;

			if (field_id == null || !(fields is IACadTable))
				throw new NotSupportedException();

			System.Windows.Media.ImageSource imgSrc = null;

			// Each of the three FIELD_ID members has its own icon, so no valid key returns null.
			switch (field_id.Value)
			{
				case FIELD_ID.TEXT:
					imgSrc = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_ACADTABLE_BESCHREIBUNGSTEXT);
					break;
				case FIELD_ID.TABLESTYLE:
					imgSrc = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_ACADTABLE_TABELLENSTIL);
					break;
				case FIELD_ID.SQLQUERY:
					imgSrc = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_ACADTABLE_SQLABFRAGE);
					break;
			}

			return imgSrc;
		}
		#endregion

		#region Set for Data

		protected override void SetStringValue<T>(imos.Data.IimosData fields, T type, string newValue)
		{
			FIELD_ID? field_id = type as FIELD_ID?;

			if (field_id == null || !(fields is IACadTable))
				throw new NotSupportedException();

			imos.Data.Model.Basisdaten.IACadTable acadTable = (imos.Data.Model.Basisdaten.IACadTable)fields;

			// TABLESTYLE is left unchanged here; it is set through SetComboBoxValue.
			switch (field_id.Value)
			{
				case FIELD_ID.TEXT:
					_acadTable.Text = newValue;
					break;
				case FIELD_ID.SQLQUERY:
					_acadTable.SqlQuery = newValue;
					break;
			}
		}

		protected override void SetComboBoxValue<T>(imos.Data.IimosData fields, T type, imos.Data.Model.Basisdaten.DataListElement newValue)
		{
			FIELD_ID? field_id = type as FIELD_ID?;

			if (field_id == null || !(fields is IACadTable))
				throw new NotSupportedException();

			imos.Data.Model.Basisdaten.IACadTable acadTable = (imos.Data.Model.Basisdaten.IACadTable)fields;

			switch (field_id.Value)
			{
				case FIELD_ID.TABLESTYLE:
					// Only the Key of the selected DataListElement is stored as the table style.
					_acadTable.TableStyle = newValue.Key;
					break;
			}
		}
		#endregion

		/// <summary>
		/// Keys passed to the Create helpers in FillDefaultSettings and handed back to the value
		/// overrides. TEXT and SQLQUERY are text boxes, and TABLESTYLE is the combo box.
		/// </summary>
		private enum FIELD_ID
		{
			TEXT = 0,
			SQLQUERY = 1,
			TABLESTYLE = 2,
		}
	}
}
