/*
 * Shows and edits one material category record in a property grid. FillPropertyGrid reads the
 * named record and looks up the hatch pattern folder from the HATCHPATTERNPATH environment
 * setting. It then builds a basic-settings group with a hatch file picker, a grain symbol check
 * box and a rotation angle field, followed by a used-by group. The grid controls read and write
 * through the generic Get/Set overrides keyed by FIELD_ID, which translate between control values
 * and record fields. SaveData updates the record, SaveAs inserts it under a new name, and the
 * static DeleteData removes it together with its favourite entry.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Properties;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class KategoriePropertyGridViewModel : BasePropertyGridViewModel
    {
        private IimosDataList _dataList;
        private IimosFavoriteList _favouriteList;

        /// <summary>
        /// Pointer zu imos.Data.IimosData Objekt
        /// </summary>
        protected MatCat _matCat;
        /// <summary>
        /// Kept as a field so FillDefaultSettings can set the file dialog's start folder after the
        /// control is created.
        /// </summary>
        private TextBoxWithOpenFiledialogPropertyViewModel _schraffur;
        /// <summary>
        /// Hatch pattern folder, ending in a backslash whenever it is not empty; read in
        /// FillPropertyGrid before the properties are built.
        /// </summary>
        private string _str_HatchpatternPath;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public KategoriePropertyGridViewModel()
        {
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosDataList>(out _dataList);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        /// <summary>
        /// imos.LayernManager.IimosDataClass Objekt atachen.
        /// </summary>
        /// <param name="name">Name des anzuzeigenden Objekts</param>
        public override void FillPropertyGrid(string name)
        {
            LoadKategorieData(name);

            FillPropertyGrid();
        }

        /// <summary>
        /// The folder must be read before CreateProperies runs, since FillDefaultSettings copies it
        /// into the file dialog.
        /// </summary>
        private void FillPropertyGrid()
        {
            Image1 = null;
            Image2 = null;

            if (_matCat != null)
            {
                this.Name = _matCat.Name;

                // Die grafischen Muser befinden sich im Pfad "ImosEnv.HATCHPATTERNPATH"
                WPFFramework.Services.IimosAPIInterface imosAPI = null;
                imos.MVVMHelper.ServiceLocator.TryResolve<WPFFramework.Services.IimosAPIInterface>(out imosAPI);
                // If the API cannot be resolved the setting is not read, and the field keeps the
                // value from an earlier call.
                if (imosAPI != null)
                {
                    imosAPI.GetImosEnvSetting("HATCHPATTERNPATH", out _str_HatchpatternPath);
                }
                if (string.IsNullOrEmpty(_str_HatchpatternPath) == false)
                {
                    // evt. abschließenden '\' ergänzen
                    if (_str_HatchpatternPath.EndsWith("\\") == false)
                    {
                        // For example Patterns becomes Patterns\ while Patterns\ is left as it is.
                        _str_HatchpatternPath = _str_HatchpatternPath + "\\";
                    }
                }
            }

            CreateProperies();
        }

        /// <summary>
        /// Builds the whole new collection first, then calls DestroyProperties, swaps the
        /// collection into Properties and raises notifications for Properties and
        /// PropertyGridVisible.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> result = new ObservableCollection<BasePropertyViewModel>();

            //
            // Grundeinstellungen
            //
            GroupPropertyViewModel defaultSettingsGroup = FillDefaultSettings();
            // The group carries both this Icon and the Image set inside FillDefaultSettings.
            defaultSettingsGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            result.Add(defaultSettingsGroup);


            AddDbUsedByGroup(result, this._matCat);

            DestroyProperties();
            // neue Liste speichern
            Properties = result;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => this.PropertyGridVisible);
        }
        
        /// <summary>
        /// Creates the hatch file picker, the grain symbol check box and the angle field, all bound
        /// to _matCat, ends the group with a divider, and points the picker's start folder at the
        /// hatch pattern path.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {

            GroupPropertyViewModel defaultSettings = new GroupPropertyViewModel()
            {
                Label = Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS)
            };

            _schraffur = CreateTextBoxWithOpenFiledialog<FIELD_ID>( 23337, "Schraffur", FIELD_ID.SCHRAFFUR, _matCat);
            defaultSettings.Properties.Add(_schraffur);

            defaultSettings.Properties.Add(CreateCheckBox<FIELD_ID>(2714, "Maserung Symbole", FIELD_ID.MASSERUNG_SYMBOLE, _matCat));

            defaultSettings.Properties.Add(CreateNumTextBox<FIELD_ID>(2715, "Drehwinkel bei Hirnholz", FIELD_ID.DREHWINKEL, _matCat));

            // Divider
            defaultSettings.Properties.Add(new EmptyPropertyViewModel());

            _schraffur.InitialDir = _str_HatchpatternPath;
            return defaultSettings;

        }
        
        /// <summary>
        /// A system record (Sys true) is flagged write-protected; with no record loaded the status
        /// is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags res = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_matCat != null) {
                if( _matCat.Sys){
                    res |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }
            return res;
        }

        /// <summary>
        /// Writes changes to the loaded record with Update; does nothing while no record exists.
        /// </summary>
        public void SaveData()
        {
            if (_matCat != null)
            {
                _matCat.Update();
            }
        }

        /// <summary>
        /// Renames the in-memory record and writes it with Insert rather than Update.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_matCat != null)
            {
                _matCat.Name = newname;
                _matCat.Insert();
            }
        }

        /// <summary>
        /// Deletes the category by name and removes its favourite entry when a favourite list can
        /// be resolved.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name)
        {
            MatCat.Delete(sqlConnect, name);

            IimosFavoriteList favouriteList;
            if (imos.MVVMHelper.ServiceLocator.TryResolve<IimosFavoriteList>(out favouriteList))
            {
                favouriteList.RemoveFavourite(FavoriteListType.STDAT_MATCAT, name);
            }
        }

        /// <summary>
        /// With no record loaded, returns a new category with empty fields; later calls return that
        /// same object.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_matCat == null) {
                _matCat = new MatCat(_sqlConnect);
                _matCat.ReadEmptyFields();
            }
            return _matCat;
        }

        /// <summary>
        /// Reuses the existing object and reads the named record into it.
        /// </summary>
        public virtual void LoadKategorieData(string name)
        {
            if (_matCat == null)
            {
                _matCat = new MatCat(_sqlConnect);
            }
            _matCat.Read(name);
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IMatCat) == false)
                throw new NotSupportedException();

            SetStringValue((IMatCat)fields, fieldId.Value, newValue);
        }

        /// <summary>
        /// For SCHRAFFUR only the bare file name is kept, so a picked path such as Patterns\oak.pat
        /// is stored as oak. For DREHWINKEL the text is parsed as an integer, and GrainHatch is
        /// written from the converter's callback.
        /// </summary>
        private void SetStringValue(IMatCat matCat, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.SCHRAFFUR:
                    matCat.Hatch = System.IO.Path.GetFileNameWithoutExtension(newValue);
                    break;
                case FIELD_ID.DREHWINKEL:
                    DataFieldConverter.ConvertIntFromString(newValue,
                        (f) => { matCat.GrainHatch = f; },
                        null);
                    break;
                default:
                    break;
            }
        }

        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IMatCat) == false)
                throw new NotSupportedException();
            SetCheckboxValue((IMatCat)fields, fieldId.Value, newValue);
        }


        /// <summary>
        /// The check box state is stored as 1 or 0 in GrainSymbl.
        /// </summary>
        private void SetCheckboxValue(IMatCat matCat, FIELD_ID type, bool newValue)
        {
            if (type == FIELD_ID.MASSERUNG_SYMBOLE)
            {
                matCat.GrainSymbl = (newValue?1:0);
            }
        }
        
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IMatCat) == false)
                throw new NotSupportedException();
            return GetStringValue((IMatCat)fields, fieldId.Value);
        }

        /// <summary>
        /// The hatch is returned as stored (file name without extension) and the angle is converted
        /// to text; other keys give an empty string.
        /// </summary>
        private string GetStringValue(IMatCat matCat, FIELD_ID type)
        {
            string res = string.Empty;
            switch (type)
            {
                case FIELD_ID.SCHRAFFUR:
                    res =  matCat.Hatch;
                    break;
                case FIELD_ID.DREHWINKEL:
                    res = DataFieldConverter.ConvertToString(matCat.GrainHatch);
                    break;
                default:
                    break;
            }
            return res;

        }


        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IMatCat) == false)
                throw new NotSupportedException();
            return GetStringLength((IMatCat)fields, fieldId.Value);
        }
        
        
        /// <summary>
        /// Only the hatch has a length limit, taken from the HATCH column size; other keys,
        /// including the angle, log an error and return 0.
        /// </summary>
        private int GetStringLength(IMatCat matCat, FIELD_ID type)
        {
            int res;
            switch (type)
            {
                case FIELD_ID.SCHRAFFUR:
                    res = matCat.GetFieldInfo("HATCH").ColumnSize;
                    break;
                default:
                    imos.Base.imosLogging.Log(imos.Base.CoderE.CODER_CS, imos.Base.SeverityE.ERROR, string.Format("KategoriePropertyGridViewModel.GetStringLength(IMatCat, FIELD_ID): type {0} not implemented, res == 0", type));
                    res = 0;
                    break;
            }
            return res;
        }
        
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
           
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IMatCat) == false)
                throw new NotSupportedException();

            return GetCheckBoxValue((IMatCat)fields, fieldId.Value);

        }

        /// <summary>
        /// Only a stored value of exactly 1 reads as checked; 0 or any other value shows as
        /// unchecked.
        /// </summary>
        private bool GetCheckBoxValue(IMatCat matCat, FIELD_ID type)
        {
            bool res = false;
            if (type == FIELD_ID.MASSERUNG_SYMBOLE)
            {
                res = (matCat.GrainSymbl == 1?true:false);
            }
            return res;
        }

        protected override System.Windows.Media.ImageSource GetImage<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IMatCat) == false)
                throw new NotSupportedException();

            return GetImage((IMatCat)fields, fieldId.Value);
        }

        /// <summary>
        /// Each of the three fields has its own icon.
        /// </summary>
        private ImageSource GetImage(IMatCat profil, FIELD_ID type)
        {
            ImageSource res = null;
            switch (type)
            {
                case FIELD_ID.DREHWINKEL:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MATCAT_DREHWINKEL);
                    break;
                case FIELD_ID.SCHRAFFUR:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MATCAT_SCHRAFFUR);
                    break;
                case FIELD_ID.MASSERUNG_SYMBOLE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MATCAT_MASERUNG_SYMBOLE);
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Keys the controls pass back as the generic type argument; each override converts the
        /// argument back and throws NotSupportedException for any other key type or for a record
        /// that is not IMatCat.
        /// </summary>
        private enum FIELD_ID
        {
            SCHRAFFUR,
            MASSERUNG_SYMBOLE,
            DREHWINKEL
        }

    }
}
