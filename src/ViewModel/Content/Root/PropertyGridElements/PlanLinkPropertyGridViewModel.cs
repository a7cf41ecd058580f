/*
 * Shows and edits the plan link settings, poll interval plus two on/off flags, in a property grid,
 * or shows a name and date in history mode, depending on the mode fixed at construction. In edit
 * mode, FillPropertyGrid calls LoadData, which resolves the application settings and reads the
 * three values into _planlinkset. CreateProperies then builds one group whose rows are bound to
 * that object through the FIELD_ID keys, and grid edits reach it through the Get/Set value
 * overrides. SaveData later writes the values back to the settings and to the application ini
 * file, so it only stores anything after LoadData has run and assigned the settings.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class PlanLinkPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Member

        IimosDataList _dataList;
        /// <summary>
        /// Hold the group built by the last CreateProperies call in each mode; every rebuild
        /// replaces them with a new instance.
        /// </summary>
        GroupPropertyViewModel _groupPrinciple;
        GroupPropertyViewModel _groupVerlauf;



        #endregion

        #region Properties

        /// <summary>
        /// Keys that tie each grid row to a field of the data object; values run from 0 for
        /// POLLTIME to 4 for USE_FAVORITE_LIST.
        /// </summary>
        private enum FIELD_ID
        {
            POLLTIME = 0,
            NAME,
            LCDATE,              
            CREATE_FOLDER_STRUCT ,
           USE_FAVORITE_LIST
        }

        /// <summary>
        /// The object every grid row reads and writes; LoadData replaces it in edit mode and
        /// FillPropertyVerlaufGrid replaces it in history mode.
        /// </summary>
        protected PlanLinkPropertyDataElem _planlinkset;
        protected WPFFramework.Model.Import.PlanLinkStatusItemModel _statusitemset;
        /// <summary>
        /// Assigned only by the TryResolve call in LoadData, so SaveData finds it null until
        /// LoadData has run.
        /// </summary>
        private IApplicationSettings settings;

        /// <summary>
        /// Compared against EnumModus values: eEdit selects the settings group and loading,
        /// eShowVerlauf selects the history group.
        /// </summary>
        public int GlobalMode { get; set; }
        #endregion

        #region Constructor

        public PlanLinkPropertyGridViewModel(int iMode)
        {
            // The mode is never changed here after construction, so one instance serves one kind
            // of grid.
            GlobalMode = iMode;

            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
        }

        #endregion

        #region Methods
        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            // No database item sits behind this grid; the data comes from application settings
            // instead.
            return null;
        }

        public void SaveData()
        {
            // Both checks are needed: outside edit mode nothing was loaded, and without settings
            // there is nowhere to write.
            if ((GlobalMode == (int)EnumModus.eEdit) && ((settings != null)))
            {
                string polltime = _planlinkset.PollTime.ToString();
                string createtree = string.Empty;
                string useFavs = string.Empty;

                // The flags are stored as the strings "1" or "0"; any value other than 1, for
                // example 2, is written as "0", which matches how LoadData reads them back.
                if (_planlinkset.CreateFolderStruct == 1)
                {
                    createtree = "1";
                }
                else
                {
                    createtree = "0";
                }

                if (_planlinkset.UseFavoritesList == 1)
                {
                    useFavs = "1";
                }
                else
                {
                    useFavs = "0";
                }

                // All three values go to the settings store first, each call passing true as the
                // third argument.
                settings.SetSetting("PLANLINKPOLLTIME", polltime, true);
                settings.SetSetting("PLANLINKCREATEFOLDERSTRUCT", createtree, true);
                settings.SetSetting("PLANLINKUSEFAVORITELIST", useFavs, true);

                // Also mirrored into the PlanLink section of the ini file named by
                // APPLICATION_INIFILE; if that setting is missing or empty, only the settings
                // store is updated.
                object obj = settings.GetSetting("APPLICATION_INIFILE");
                if (obj != null)
                {
                    string inifile = obj.ToString();
                    if (!string.IsNullOrEmpty(inifile))
                    {
                        imos.Base.IniFile ini = new imos.Base.IniFile(inifile);

                        ini.IniWriteValue("PlanLink", "PLANLINKPOLLTIME", polltime);
                        ini.IniWriteValue("PlanLink", "PLANLINKCREATEFOLDERSTRUCT", createtree);
                        ini.IniWriteValue("PlanLink", "PLANLINKUSEFAVORITELIST", useFavs);
                    }
                }
            }

            // The changed flags are cleared even when nothing was written, for example in history
            // mode or when settings is still null.
            IsChanged = false;

            foreach (BasePropertyViewModel item in Properties)
            {
                if (item != null)
                {
                    item.IsChanged = false;
                }
            }
        }



        public void SaveAs(string newname)
        {
           
        }



        public void DeleteData()
        {
        }


        public virtual PlanLinkPropertyDataElem LoadData()
        {
            PlanLinkPropertyDataElem tmpitem = new PlanLinkPropertyDataElem();

            if (ServiceLocator.TryResolve<IApplicationSettings>(out settings))
            {
                // If settings cannot be resolved, the new item is returned with whatever values
                // its own type starts with.
                object polltime = settings.GetSetting("PLANLINKPOLLTIME");
                if (polltime != null)
                {
                    // Convert.ToInt32 throws if the stored value is not numeric, so a bad
                    // PLANLINKPOLLTIME setting stops the load.
                    int val = Convert.ToInt32(polltime);
                    tmpitem.PollTime = val;
                }
                else
                {
                    // A missing poll time falls back to 300 seconds.
                    tmpitem.PollTime = 300;
                }

                polltime = settings.GetSetting("PLANLINKCREATEFOLDERSTRUCT");
                if (polltime != null)
                {
                    // Only the exact text "1" turns the flag on; "true", "yes" or "2" all give 0.
                    if (polltime.ToString() == "1")
                    {
                        tmpitem.CreateFolderStruct = 1;
                    }
                    else
                    {
                        tmpitem.CreateFolderStruct = 0;
                    }
                }
                else
                {
                    tmpitem.CreateFolderStruct = 0; //Kein Ordnerbaum
                }

                polltime = settings.GetSetting("PLANLINKUSEFAVORITELIST");
                if (polltime != null)
                {
                    if (polltime.ToString() == "1")
                    {
                        tmpitem.UseFavoritesList = 1;
                    }
                    else
                    {
                        tmpitem.UseFavoritesList = 0;
                    }
                }
                else
                {
                    tmpitem.UseFavoritesList = 0; //Kein Export in die Favoriten
                }
            }
            return tmpitem;
        }


        public void FillPropertyVerlaufGrid(string _name, string _lcdate)
        {
            // History mode uses a new item filled from the caller's values instead of the
            // settings.
            _planlinkset = new PlanLinkPropertyDataElem();

            _planlinkset.Name = _name;
            _planlinkset.LCDate = _lcdate;

            CreateProperies();
        }

        /// <summary>
        /// The id argument is not used; in edit mode the data always comes from the settings.
        /// </summary>
        public override void FillPropertyGrid(string id)
        {
            Image1 = null;
            Image2 = null;

           
            // Outside edit mode the previous _planlinkset is kept, which may still be null.
            if (GlobalMode == (int)EnumModus.eEdit)
            {
                _planlinkset =  LoadData();
            }

           

            if (_planlinkset != null)
            {
                // The limit is only set when there is a data object.
                NameMaxLength = 50;
            }

            CreateProperies();
        }
            



        /// <summary>
        /// POLLTIME and CREATE_FOLDER_STRUCT get the placeholder image; every other field gets
        /// null.
        /// </summary>
        private ImageSource GetImage(IPlanLinkPropertyDataElem _group, FIELD_ID type)
        {
            ImageSource imageSource = null;
            switch(type)
            {
                case FIELD_ID.POLLTIME:
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.CREATE_FOLDER_STRUCT:
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }

            return imageSource;
        }

        protected override void SetStringValue<T>(imos.Data.IimosData fields, T type, string newValue)
        {
            // The base grid calls these with any key and data type, so only FIELD_ID keys on a
            // plan link item are accepted and anything else throws NotSupportedException.
            if (!(type is FIELD_ID) || !(fields is IPlanLinkPropertyDataElem))
            {
                throw new NotSupportedException();
            }

            // A generic T cannot be cast straight to an enum, so the value is boxed to object
            // first and then unboxed.
            SetStringValue((IPlanLinkPropertyDataElem)fields, (FIELD_ID)(object)type, newValue);
        }

        private void SetStringValue(IPlanLinkPropertyDataElem _item, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.POLLTIME:
                    // Grid text is turned into an int here, so a non-numeric entry throws; a null
                    // string gives 0.
                    _item.PollTime = Convert.ToInt32(newValue);
                    break;
                // The checkbox fields are not handled here; they go through SetCheckBoxValue.
                case FIELD_ID.NAME:
                    _item.Name = newValue;
                    break;
                case FIELD_ID.LCDATE:
                    _item.LCDate = newValue;
                    break;
            }
        }

        protected override string GetStringValue<T>(imos.Data.IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is IPlanLinkPropertyDataElem))
            {
                throw new NotSupportedException();
            }

            return GetStringValue((IPlanLinkPropertyDataElem)fields, (FIELD_ID)(object)type);
        }

        private string GetStringValue(IPlanLinkPropertyDataElem _item, FIELD_ID type)
        {
            // Keys without a text value, such as the checkbox fields, return an empty string.
            string retval = string.Empty;

            switch (type)
            {
                case FIELD_ID.POLLTIME:
                    retval = DataFieldConverter.ConvertToString(_item.PollTime);
                    break;
                case FIELD_ID.NAME:
                    retval = _item.Name;
                    break;
                case FIELD_ID.LCDATE:
                    retval = _item.LCDate;
                    break;
            }
            return retval;
        }

        protected override bool GetCheckBoxValue<T>(imos.Data.IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is IPlanLinkPropertyDataElem))
            {
                throw new NotSupportedException();
            }

            return GetCheckBoxValue((IPlanLinkPropertyDataElem)fields, (FIELD_ID)(object)type);
        }

        private bool GetCheckBoxValue(IPlanLinkPropertyDataElem _item, FIELD_ID type)
        {
            bool value = false;
            switch (type)
            {
                case FIELD_ID.CREATE_FOLDER_STRUCT:
                    // Any nonzero stored value shows as checked, while SetCheckBoxValue only ever
                    // stores 1 or 0.
                    value = (_item.CreateFolderStruct != 0);
                    break;
                case FIELD_ID.USE_FAVORITE_LIST:
                    value = _item.UseFavoritesList != 0;
                    break;
            }
            return value;
        }

        protected override void SetCheckBoxValue<T>(imos.Data.IimosData fields, T type, bool newValue)
        {
            if (!(type is FIELD_ID) || !(fields is IPlanLinkPropertyDataElem))
            {
                throw new NotSupportedException();
            }

            SetCheckBoxValue((IPlanLinkPropertyDataElem)fields, (FIELD_ID)(object)type, newValue);
        }

        private void SetCheckBoxValue(IPlanLinkPropertyDataElem _item, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.CREATE_FOLDER_STRUCT:
                    _item.CreateFolderStruct = newValue ? 1 : 0;
                    break;
                case FIELD_ID.USE_FAVORITE_LIST:
                    _item.UseFavoritesList = newValue ? 1 : 0;
                    break;
            }
        }

        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
            

            // At most one group is added; in any mode other than eEdit or eShowVerlauf the grid
            // gets an empty collection.
            if (GlobalMode == (int)EnumModus.eEdit)
            {
                GroupPropertyViewModel globalgroup = FillPlanLinkProperties();
                globalgroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                properties.Add(globalgroup);
            }
            if (GlobalMode == (int)EnumModus.eShowVerlauf)
            {
                GroupPropertyViewModel globalgroup = FillVerlaufProperties();
                globalgroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                properties.Add(globalgroup);
            }


            // The old collection is handed to DestroyProperties before being replaced, and the
            // notifications then make bound views pick up the new rows and visibility.
            DestroyProperties();
            Properties = properties;
            OnPropertyChanged(() => Properties);

            //Property Grid Visibility setzen
            OnPropertyChanged(() => PropertyGridVisible);

            IsImageVisibility = false;
        }

        private GroupPropertyViewModel FillPlanLinkProperties()
        {
            _groupPrinciple = new GroupPropertyViewModel();
            _groupPrinciple.Label = Translate(790, "Einstellungen");
            _groupPrinciple.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            if (_groupPrinciple != null)
            {
                // The poll interval row is numeric and uses the unsigned long conversion type, so
                // it converts the text as an unsigned long; it is bound to _planlinkset, so it
                // must be called after that object is set.
                _groupPrinciple.Properties.Add(CreateNumTextBox(19678, "Prüfintervall [s]", FIELD_ID.POLLTIME, _planlinkset, NumBasePropertyViewModel.CONV_TYPE.eULong));

                // Both checkboxes write 1 or 0 into _planlinkset, and SaveData turns these into
                // the "1" or "0" strings.
                _groupPrinciple.Properties.Add(CreateCheckBox(24224, "Ordnerverzeichnisse erstellen", FIELD_ID.CREATE_FOLDER_STRUCT, _planlinkset));
                _groupPrinciple.Properties.Add(CreateCheckBox(24244, "Änderungen in Favoriten übertragen", FIELD_ID.USE_FAVORITE_LIST, _planlinkset));
            }

            _groupPrinciple.IsExpanded = true;

            return _groupPrinciple;
        }

        private GroupPropertyViewModel FillVerlaufProperties()
        {
            _groupVerlauf = new GroupPropertyViewModel();
            _groupVerlauf.Label = Translate(19023, "Verlauf");
            _groupVerlauf.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            if (_groupVerlauf != null)
            {
                // Name and date rows read the values given to FillPropertyVerlaufGrid through
                // GetStringValue.
                _groupVerlauf.Properties.Add(CreateTextBox(19031, "Name", FIELD_ID.NAME, _planlinkset));
                _groupVerlauf.Properties.Add(CreateTextBox(11644, "Datum", FIELD_ID.LCDATE, _planlinkset));
            }

            _groupVerlauf.IsExpanded = true;

            return _groupVerlauf;
        }

        #endregion
    }
}
