/*
 * Edits the header record of a floor-dimensioning setup in a property grid and saves or deletes it
 * together with its lines and attributes. FillPropertyGrid reads the record by name and builds a
 * default-settings group for the description and two distances, a lines group created from the
 * same name, and a used-by group. The string overrides route each FIELD_ID to the header record,
 * formatting the distances for display and parsing edits with the invariant culture. SaveData and
 * SaveAs clear stored records under the target name, insert the header and let the lines group
 * save its rows under that name; DeleteData removes header, lines, attributes and the matching
 * favourite.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Dimensioning;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using ISQLConnect = imos.Data.ISQLConnect;

namespace ElementManagerControl.ViewModel.Content.Dimensioning.PropertyGridElements
{
	public class FloorDimensioningPropertyGridViewModel : BasePropertyGridViewModel
	{
		#region CONST

		/// <summary>
		/// Keys for the three header fields; the generic overrides reject any other key type with
		/// NotSupportedException.
		/// </summary>
		public enum FIELD_ID
		{
			DESCRIPTION,
			DIST_FIRST,
			DIST_OTHER
		}
		#endregion
		#region FIELDS

		IimosFavoriteList _favouriteList;
		IimosDataList _dataList;

		/// <summary>
		/// Created in the constructor and filled by LoadDimPlanData; every field, save and delete
		/// works on this instance.
		/// </summary>
		protected DimPlan _dimPlan;

		/// <summary>
		/// Replaced by each CreateProperties call; the save methods use it to write the lines.
		/// </summary>
		protected FloorDimensioningGroupPropertyGridViewModel _layoutsGroup;

		#endregion

		public FloorDimensioningPropertyGridViewModel()
			: base()
		{
			_dimPlan = new DimPlan(_sqlConnect);

			ServiceLocator.TryResolve(out _dataList);
			ServiceLocator.TryResolve(out _favouriteList);
		}

		/// <summary>
		/// The record must be read before CreateProperties, because the lines group is built from
		/// the Name set here.
		/// </summary>
		public override void FillPropertyGrid(string name)
		{
			LoadDimPlanData(name);
			if (_dimPlan != null)
			{
				Name = _dimPlan.Name;
			}

			Image1 = null;
			Image2 = null;

			CreateProperties();
		}

		public void LoadDimPlanData(string name)
		{
			_dimPlan.Read(name);
		}


		public override ImosDataBase GetMainDataBaseItem()
		{
			ImosDataBase mainDataBaseItem;
			if (_dimPlan == null)
			{
				mainDataBaseItem = new DimPlan(_sqlConnect);
				mainDataBaseItem.ReadEmptyFields();
			}
			else
			{
				mainDataBaseItem = _dimPlan;
			}

			return mainDataBaseItem;
		}



		/// <summary>
		/// Reports write protection when the record's Sys flag is set, otherwise NONE.
		/// </summary>
		public ContentBaseItemViewModel.StatusFlags GetStatus()
		{
			ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

			if (_dimPlan != null)
			{
				if (_dimPlan.Sys == true)
				{
					status = status | ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
				}
			}
			return status;
		}


		public bool SaveData()
		{
			bool result = true;
			if (_dimPlan != null)
			{
				try
				{
					// The setup is saved by delete-then-insert: every stored record under the name
					// is removed, then the header is inserted, then the lines are saved under the
					// same name. An exception after the delete is logged and the save reports
					// false, leaving the name without its stored records.
					DeleteDatabaseData(_sqlConnect, _dimPlan.Name);
					_dimPlan.Insert();

					if (_layoutsGroup != null)
						result = _layoutsGroup.SaveAsData(_dimPlan.Name);
				}
				catch (Exception ex)
				{
					imosLogging.Log(CoderE.GENERIC, SeverityE.ERROR, "FloorDimensioningPropertyGridViewModel->SaveData Error:" + ex.ToString());
					result = false;
				}
			}
			return result;
		}


		public bool SaveAs(string newname)
		{
			bool result = true;
			if (_dimPlan != null)
			{
				try
				{
					// Records already stored under the new name are removed first; then the header
					// is renamed, inserted and its lines saved under the new name. Records under
					// the old name are left in place.
					DeleteDatabaseData(_sqlConnect, newname);

					_dimPlan.Name = newname;
					_dimPlan.Insert();

					result = _layoutsGroup.SaveAsData(newname);
				}
				catch (Exception ex)
				{
					imosLogging.Log(CoderE.GENERIC, SeverityE.ERROR, "FloorDimensioningPropertyGridViewModel->SaveAs Error:" + ex.ToString());
					result = false;
				}
			}
			return result;
		}


		public bool DeleteData()
		{
			bool success = false;
			if (_dimPlan != null)
			{
				try
				{
					// Only a positive row count from deleting the header record counts as success
					// and removes the favourite. The static deletes also clear lines and
					// attributes stored under the header record's name.
					int changes = _dimPlan.Delete();
					DimPlan.Delete(_sqlConnect, _dimPlan.Name);
					DimPlanLines.Delete(_sqlConnect, _dimPlan.Name);
					DimPlanAtt.Delete(_sqlConnect, _dimPlan.Name);

					if (changes > 0)
					{
						_favouriteList.RemoveFavourite(EnumShare.FavoriteListType.FloorDimensioning, _dimPlan.Name);
						success = true;
					}
				}
				catch (Exception ex)
				{
					imosLogging.Log(CoderE.GENERIC, SeverityE.ERROR, "FloorDimensioningPropertyGridViewModel->DeleteData Error:" + ex.ToString());
				}
			}
			return success;
		}

		/// <summary>
		/// A null or empty name deletes nothing. Exceptions are logged and not rethrown, so
		/// SaveData and SaveAs go on to insert even when the delete failed.
		/// </summary>
		public static void DeleteDatabaseData(ISQLConnect _sqlConnect, string name)
		{
			if (!String.IsNullOrEmpty(name))
			{
				try
				{
					DimPlan.Delete(_sqlConnect, name);
					DimPlanLines.Delete(_sqlConnect, name);
					DimPlanAtt.Delete(_sqlConnect, name);
				}
				catch (Exception ex)
				{
					imosLogging.Log(CoderE.GENERIC, SeverityE.ERROR, "FloorDimensioningPropertyGridViewModel->DeleteDatabaseData Error:" + ex.ToString());
				}
			}
		}

		protected override void Initialize()
		{
			base.Initialize();
		}

		protected override void Deinitialize()
		{
			base.Deinitialize();
		}


		public void CreateProperties()
		{
			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

			GroupPropertyViewModel groupDefault = FillGroupProperty_DefaultSettings();
			groupDefault.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
			properties.Add(groupDefault);

			// The lines group loads by the current Name; each rebuild replaces it, and the save
			// methods use the latest one.
			_layoutsGroup = new FloorDimensioningGroupPropertyGridViewModel(Name);
			properties.Add(_layoutsGroup);

			// EMPTY
			BasePropertyViewModel empty = new EmptyPropertyViewModel();
			properties.Add(empty);

			AddDbUsedByGroup(properties, _dimPlan);

			DestroyProperties();

			Properties = properties;
			OnPropertyChanged(() => Properties);
			OnPropertyChanged(() => PropertyGridVisible);
		}



		#region Group Default Settings

		public GroupPropertyViewModel FillGroupProperty_DefaultSettings()
		{
			GroupPropertyViewModel groupDefaults = new GroupPropertyViewModel
			{
				Label = Translate(19713, "Grundeinstellungen"),
				Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA),
				Properties = {
					CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.DESCRIPTION, _dimPlan),
				}
			};
			var textBox = CreateNumTextBox(21168, "Abstand Bemassung zum Objekt", FIELD_ID.DIST_FIRST, _dimPlan, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
			// The textbox is created with FLOAT, then switched to DORRONO_FLOAT for display and
			// parsing.
			textBox.ConversionType = NumBasePropertyViewModel.CONV_TYPE.DORRONO_FLOAT;
			groupDefaults.Properties.Add(textBox);

			var textBoxOther = CreateNumTextBox(21169, "Abstand Bemassung zur Bemassungslinie", FIELD_ID.DIST_OTHER, _dimPlan, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
			textBoxOther.ConversionType = NumBasePropertyViewModel.CONV_TYPE.DORRONO_FLOAT;
			groupDefaults.Properties.Add(textBoxOther);

			groupDefaults.Properties.Add(new EmptyPropertyViewModel());
			return groupDefaults;
		}


		#endregion

		#region Properties

		#region GETTER

		protected override string GetStringValue<T>(IimosData fields, T type)
		{
			// A type argument that is not FIELD_ID, or a record that is not IDimPlan, throws
			// NotSupportedException.
			FIELD_ID fieldId = type as FIELD_ID? ??
				throw new NotSupportedException();

			if (!(fields is IDimPlan dimPlan))
				throw new NotSupportedException();

			return GetStringValue(dimPlan, fieldId);
		}

		private string GetStringValue(IDimPlan dimPlan, FIELD_ID type)
		{
			string result = string.Empty;

			switch (type)
			{
				case FIELD_ID.DESCRIPTION:
					result = dimPlan.Description;
					break;
				case FIELD_ID.DIST_FIRST:
					// Distances are formatted through DataFieldConverter, while the description is
					// returned unchanged.
					result = DataFieldConverter.ConvertToString(dimPlan.Dist_first);
					break;
				case FIELD_ID.DIST_OTHER:
					result = DataFieldConverter.ConvertToString(dimPlan.Dist_other);
					break;
			}
			return result;
		}

		protected override ImageSource GetImage<T>(IimosData fields, T type)
		{
			FIELD_ID fieldId = type as FIELD_ID? ??
				throw new NotSupportedException();

			if (!(fields is IDimPlan dimPlan))
				throw new NotSupportedException();

			return GetImage(dimPlan, fieldId);
		}

		private ImageSource GetImage(IDimPlan dimPlan, FIELD_ID type)
		{
			ImageSource result = null;

			switch (type)
			{
				case FIELD_ID.DESCRIPTION:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.DIST_FIRST:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.DIST_OTHER:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
			}
			return result;
		}





		protected override int GetStringLength<T>(IimosData fields, T type)
		{
			int result = -1;
			FIELD_ID fieldId = type as FIELD_ID? ??
				throw new NotSupportedException();

			if (!(fields is IDimPlan dimPlan))
				throw new NotSupportedException();

			result = GetStringLength(dimPlan, fieldId);
			return result;
		}

		private int GetStringLength(IDimPlan dimPlan, FIELD_ID type)
		{
			int result;
			switch (type)
			{
				case FIELD_ID.DESCRIPTION:
					// The maximum input length is the database column size of the matching field;
					// an unlisted value logs a warning and gives 0.
					result = dimPlan.GetFieldInfo("DESCRIPTION").ColumnSize;
					break;
				case FIELD_ID.DIST_FIRST:
					result = dimPlan.GetFieldInfo("DIST_FIRST").ColumnSize;
					break;
				case FIELD_ID.DIST_OTHER:
					result = dimPlan.GetFieldInfo("DIST_OTHER").ColumnSize;
					break;
				default:
					imosLogging.Log(CoderE.COMMON_CASE, SeverityE.WARNING, String.Format("FloorDimensioningPropertyGridViewModel.GetStringLength(IDimPlan, FIELD_ID): type {0} not implemented, res == 0", type));
					result = 0;
					break;
			}

			return result;
		}
		#endregion
		#region SETTER

		protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
		{
			FIELD_ID fieldId = type as FIELD_ID? ??
				throw new NotSupportedException();

			if (!(fields is IDimPlan dimPlan))
				throw new NotSupportedException();

			SetStringValue(dimPlan, fieldId, newValue);
		}


		private void SetStringValue(IDimPlan dimPlan, FIELD_ID type, string newValue)
		{
			switch (type)
			{
				case FIELD_ID.DESCRIPTION:
					dimPlan.Description = newValue;
					break;
				case FIELD_ID.DIST_FIRST:
					{
						// Text that does not parse leaves the stored distance unchanged.
						if (TryParseInvariantCulture(newValue, out float value, true))
							dimPlan.Dist_first = value;
					}
					break;
				case FIELD_ID.DIST_OTHER:
					{
						if (TryParseInvariantCulture(newValue, out float value, true))
							dimPlan.Dist_other = value;
					}
					break;
			}
		}


		#endregion
		#endregion
	}
}
