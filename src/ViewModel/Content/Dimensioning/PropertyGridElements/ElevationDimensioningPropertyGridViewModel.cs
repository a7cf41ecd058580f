/*
 * Edits one elevation dimensioning style: a DimElev header record with a description and two
 * distances, plus the line rows shown by an ElevationDimensioningGroupPropertyGridViewModel.
 * FillPropertyGrid reads the record by name and CreateProperties builds the grid. The grid's text
 * boxes read and write the record through the generic GetStringValue, SetStringValue,
 * GetStringLength and GetImage overrides, which are keyed by FIELD_ID. Saving deletes all rows
 * stored for the target name from the header, line and attribute tables, inserts the header again
 * and then passes the line rows to the group. Deleting clears the same three tables and removes
 * the favourite entry.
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

namespace ElementManagerControl.ViewModel.Content.Dimensioning.PropertyGridElements
{
    public class ElevationDimensioningPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region members

        /// <summary>
        /// Both are resolved once in the constructor through ServiceLocator.TryResolve, and its
        /// return value is not checked.
        /// </summary>
        IimosFavoriteList _favouriteList;
        IimosDataList _dataList;

        #endregion

        #region attributes

        /// <summary>
        /// Created empty in the constructor and filled by LoadDimElevData; the grid text boxes edit
        /// this same instance, so edits reach the database only through SaveData or SaveAs.
        /// </summary>
        protected DimElev _dimElev;

        /// <summary>
        /// Replaced on every CreateProperties call, so saving uses the rows of the latest grid;
        /// null until the grid is first built.
        /// </summary>
        protected ElevationDimensioningGroupPropertyGridViewModel _layoutsGroup;

        /// <summary>
        /// Keys passed to the Create*TextBox helpers and received back as T in the generic
        /// overrides below; each value has a case in each private switch.
        /// </summary>
        public enum FIELD_ID
        {
            DESCRIPTION ,
            DIST_FIRST ,
            DIST_OTHER
        }

        #endregion

        #region constructor

        public ElevationDimensioningPropertyGridViewModel() : base()
        {
            _dimElev = new DimElev(_sqlConnect); ;

            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
        }

        #endregion

        #region public

        public override void FillPropertyGrid(string name)
        {
            // The record must be read before Name and NameMaxLength are taken from it and before
            // CreateProperties builds the lines group from Name.
            LoadDimElevData(name);

            if (_dimElev != null)
            {
                Name = _dimElev.Name;
                // The longest allowed name is the database column size of NAME.
                NameMaxLength = _dimElev.GetFieldInfo("NAME").ColumnSize;
            }
            Image1 = null;
            Image2 = null;

            CreateProperties();
        }

        public void LoadDimElevData(string name)
        {
            _dimElev.Read(name);
        }

        /// <summary>
        /// Returns the loaded record; only when _dimElev is null does it return a new empty
        /// DimElev, which is not stored in the field.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            ImosDataBase ordObject;
            //New position (no data exists)
            if (null == _dimElev)
            {
                ordObject = new DimElev(_sqlConnect);
                ordObject.ReadEmptyFields();
            }
            else
            {
                ordObject = _dimElev;
            }
            return ordObject;
        }

        /// <summary>
        /// Reports the style as write-protected whenever its Sys field is anything other than
        /// false; otherwise the status is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            var status = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_dimElev != null && _dimElev.Sys != false)
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return status;
        }

        /// <summary>
        /// Saves data ...
        /// Returns false when the style or its lines could not be written.
        /// </summary>
        public bool SaveData()
        {
            bool result = true;
            if (_dimElev != null)
            {
                try
                {
                    DeleteDatabaseData(_sqlConnect, _dimElev.Name); //delete previous data the simplest possible way, then insert new records (there are different insert/update algorythms)
                    // Insert runs even if the deletion failed, because DeleteDatabaseData logs its
                    // own errors and does not rethrow them.
                    _dimElev.Insert();

                    if (_layoutsGroup != null)
                    {
                        // The header is already written when the lines are saved, so a false
                        // result here still leaves the new header in the database.
                        result = _layoutsGroup.SaveAsData(_dimElev.Name);
                    }
                }
                catch (Exception exc)
                {
                    imosLogging.Log(CoderE.LOCATION, SeverityE.ERROR, @"ElevationDimensioningPropertyGridViewModel->SaveData Error:" + exc.ToString());
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the current edits under newname. Data already stored under newname is deleted
        /// first and the record is renamed in memory before the insert. Rows under the old name are
        /// not touched, and the rename stays even if the insert throws.
        /// </summary>
        public bool SaveAs(string newname)
        {
            bool result = true;
            if (_dimElev != null)
            {
                try
                {
                    DeleteDatabaseData(_sqlConnect, newname); //delete previous data the simplest possible way, then insert new records (there are different insert/update algorythms)
                    _dimElev.Name = newname;
                    _dimElev.Insert();

                    // Unlike SaveData, there is no null check here; if the group was never built,
                    // this throws, the error is logged and the save reports false.
                    result = _layoutsGroup.SaveAsData(newname);
                }
                catch (Exception exc)
                {
                    imosLogging.Log(CoderE.LOCATION, SeverityE.ERROR, @"ElevationDimensioningPropertyGridViewModel->SaveAs Error:" + exc.ToString());
                    result = false;
                }
            }
            return result;
        }


        /// <summary>
        /// Returns true only when the record's own Delete reports at least one row, and only then
        /// removes the favourite entry. The static deletes then clear the header, line and
        /// attribute rows by name whatever that count was.
        /// </summary>
        public bool DeleteData()
        {
            bool result = false;
            if (_dimElev != null)
            {
                try
                {
                    var numDeleted = _dimElev.Delete();
                    DimElev.Delete(_sqlConnect, _dimElev.Name);
                    DimElevLines.Delete(_sqlConnect, _dimElev.Name);
                    DimElevAtt.Delete(_sqlConnect, _dimElev.Name);

                    if (numDeleted > 0)
                    {
                        _favouriteList.RemoveFavourite(EnumShare.FavoriteListType.ELEVATION_LINE, _dimElev.Name);
                        result = true;
                    }
                }
                catch (Exception exc)
                {
                    imosLogging.Log(CoderE.LOCATION, SeverityE.ERROR, @"ElevationDimensioningPropertyGridViewModel->DeleteData Error:" + exc.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// A null or empty name does nothing. A throw is logged and not rethrown, and the tables
        /// after the failing one are not cleared.
        /// </summary>
        public static void DeleteDatabaseData(ISQLConnect _sqlConnect, string name)
        {
            if (string.IsNullOrEmpty(name) == false)
            {
                try
                {
                    DimElev.Delete(_sqlConnect, name);
                    DimElevLines.Delete(_sqlConnect, name);
                    DimElevAtt.Delete(_sqlConnect, name);
                }
                catch (Exception exc)
                {
                    imosLogging.Log(CoderE.LOCATION, SeverityE.ERROR, @"ElevationDimensioningPropertyGridViewModel->DeleteDatabaseData Error:" + exc.ToString());
                }
            }
        }

		#endregion

		#region private methods

		protected override void Initialize()
		{
			base.Initialize();
		}

		protected override void Deinitialize()
		{
			base.Deinitialize();
		}

		/// <summary>
		/// Builds the whole grid: default settings, the lines group made from the current Name, a
		/// spacer and the used-by list. The new collection is complete before DestroyProperties
		/// runs, and both change notifications follow so the view picks up the new set.
		/// </summary>
		public void CreateProperties()
        {
            var props = new ObservableCollection<BasePropertyViewModel>();

            var grpInfo = FillGroupProperty_DefaultSettings();
            grpInfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            props.Add(grpInfo);

            _layoutsGroup = new ElevationDimensioningGroupPropertyGridViewModel(Name);
            props.Add(_layoutsGroup);

            props.Add(new EmptyPropertyViewModel());
            AddDbUsedByGroup(props, _dimElev);

            DestroyProperties();
            Properties = props;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);

        }

        /// <summary>
        /// The description box and both distance boxes bind to _dimElev; Translate takes a text id
        /// and the text to use as fallback.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_DefaultSettings()
        {
            GroupPropertyViewModel result = new GroupPropertyViewModel()
            {
                Label = Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA),
                Properties =
                {
                    CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.DESCRIPTION, _dimElev),
                }
            };

            NumTextBoxPropertyViewModel prop;

            prop = CreateNumTextBox(21168, "Abstand Bemassung zum Objekt", FIELD_ID.DIST_FIRST, _dimElev);
            prop.ConversionType = NumBasePropertyViewModel.CONV_TYPE.GLOBAL;
            result.Properties.Add(prop);

            prop = CreateNumTextBox(21169, "Abstand Bemassung zur Bemassungslinie", FIELD_ID.DIST_OTHER, _dimElev);
            prop.ConversionType = NumBasePropertyViewModel.CONV_TYPE.GLOBAL;
            result.Properties.Add(prop);

            result.Properties.Add(new EmptyPropertyViewModel());

            return result;
        }

        /// <summary>
        /// get unicode (localization) string property value by field name
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // T is only known at run time, so it is checked before the cast, and the cast goes
            // through object because a type parameter cannot be cast straight to the enum; other
            // record types throw NotSupportedException.
            if (!(type is FIELD_ID))
                throw new NotSupportedException();

            FIELD_ID typ = (FIELD_ID)(object)type;

            if (fields is IDimElev)
            {
                return GetStringValue(fields as IDimElev, typ);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// The description is returned as stored; both distances are turned into text through
        /// DataFieldConverter. An enum value without a case yields an empty string.
        /// </summary>
        private string GetStringValue(IDimElev dimElev, FIELD_ID type)
        {
            string result = string.Empty;

            switch (type)
            {
               case FIELD_ID.DESCRIPTION:
                    result = dimElev.Description;
                    break;
                case FIELD_ID.DIST_FIRST:
                    result = DataFieldConverter.ConvertToString(dimElev.Dist_first);
                    break;
                case FIELD_ID.DIST_OTHER:
                    result = DataFieldConverter.ConvertToString(dimElev.Dist_other);
                    break;
            }

            return result;
        }
        /// <summary>
        /// get an image (i.e.than OK / not OK image) depending on the specified dim. propertiy
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID))
                throw new NotSupportedException();

            FIELD_ID typ = (FIELD_ID)(object)type;

            if (fields is IDimElev)
            {
                return GetImage(fields as IDimElev, typ);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// All three fields show NO_IMAGE; any other value gives null.
        /// </summary>
        private ImageSource GetImage(IDimElev dimelev, FIELD_ID type)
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

        /// <summary>
        /// The longest allowed input for a field; a wrong key or record type throws
        /// NotSupportedException.
        /// </summary>
        protected override int GetStringLength<T>(imos.Data.IimosData fields, T type)
        {
            int ret = -1;
            if (!(type is FIELD_ID) || !(fields is IDimElev))
                throw new NotSupportedException();
            FIELD_ID typ = (FIELD_ID)(object)type;

            if (fields is IDimElev)
            {
                ret = GetStringLength(fields as IDimElev, typ);
            }

            return ret;
        }

        /// <summary>
        /// The length comes from the database column size of the matching field; an unknown key
        /// logs a warning and gives 0.
        /// </summary>
        private int GetStringLength(IDimElev dimElev, FIELD_ID type)
        {
            int result = 0;
            switch (type)
            {
                case FIELD_ID.DESCRIPTION:
                    result = dimElev.GetFieldInfo("DESCRIPTION").ColumnSize;
                    break;
                case FIELD_ID.DIST_FIRST:
                    result = dimElev.GetFieldInfo("DIST_FIRST").ColumnSize;
                    break;
                case FIELD_ID.DIST_OTHER:
                    result = dimElev.GetFieldInfo("DIST_OTHER").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.LOCATION, SeverityE.WARNING, string.Format("ElevationDimensioningPropertyGridViewModel.GetStringLength(IDimElev, FIELD_ID): type {0} not implemented, res == 0", type));
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// update local data model (flbl) from property value
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (!(type is FIELD_ID) || !(fields is IDimElev))
                throw new NotSupportedException();
            FIELD_ID typ = (FIELD_ID)(object)type;

            if (fields is IDimElev)
            {
                SetStringValue(fields as IDimElev, typ, newValue);
            }

        }

		/// <summary>
		/// The description is stored as typed. The distances are parsed with invariant culture, and
		/// when parsing fails the old value stays, so text such as "abc" changes nothing.
		/// </summary>
		private void SetStringValue(IDimElev dimElev, FIELD_ID type, string newValue)
		{
			switch(type)
			{
				case FIELD_ID.DESCRIPTION:
					dimElev.Description = newValue;
					break;
				case FIELD_ID.DIST_FIRST:
					{
						float tempValue;

						if(TryParseInvariantCulture(newValue, out tempValue, true))
						{
							dimElev.Dist_first = tempValue;
						}
						break;
					}
				case FIELD_ID.DIST_OTHER:
					{
						float tempValue;

						if(TryParseInvariantCulture(newValue, out tempValue, true))
						{
							dimElev.Dist_other = tempValue;
						}
						break;
					}
				default:
					break;
			}
		}

		#endregion
	}
}
