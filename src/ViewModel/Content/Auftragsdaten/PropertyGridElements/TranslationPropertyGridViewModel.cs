/*
 * Property grid view model that keeps translation connection settings in plain properties: server,
 * database, user, password, and source and destination language. FillPropertyXMLTranslation and
 * FillPropertyDatabaseTranslation each build one expanded group of four text boxes and two
 * language combo boxes, then swap it into Properties and raise change notifications. Each row is
 * created with a FIELD_ID. The Get/Set String and ComboBox overrides switch on that id to read or
 * write the matching property. No database item backs the grid, and the fields argument of those
 * overrides is ignored.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.ViewModel;
using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public class TranslationPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region enum

        /// <summary>
        /// Row tags passed to CreateTextBox and CreateComboBox; the four text ids and two combo ids
        /// are told apart only by the switch statements below.
        /// </summary>
        private enum FIELD_ID
        {
            TRANSLATESERVER = 0,
            TRANSLATEDB = 1,
            TRANSLATEUSER = 2,
            TRANSLATEPWD = 3,
            TRANSLATELANGUAGESRC = 4,
            TRANSLATELANGUAGEDEST = 5
            
        }
        #endregion

        #region Get/Set-Properties
        /// <summary>
        /// Holds the group built most recently by either Fill...Properties method; each call
        /// replaces it.
        /// </summary>
        private GroupPropertyViewModel _groupSettings;
  
        /// <summary>
        /// Filled in the constructor from the GUI_USER_RIGHTS setting.
        /// </summary>
        private int _GlobalUserRight
        {
            get;
            set;
        }

        public string Translate_SERVER { get; set; }
        public string Translate_DB { get; set; }
        public string Translate_USER { get; set; }
        public string Translate_PWD { get; set; }
        /// <summary>
        /// Stores the Index of the chosen DataListElement, not its list position, e.g. choosing
        /// "PLK" stores 10. It stays 0 until a choice is made, and 0 matches no list entry.
        /// </summary>
        public int Translate_LanguageSRC { get; set; }
        public int Translate_LanguageDEST { get; set; }


       

        #endregion


       

        #region Constructors

        public TranslationPropertyGridViewModel()
        {
            //Get GlobalUserRight
            imos.MVVMHelper.IApplicationSettings appSettings;
            // If no IApplicationSettings can be resolved, _GlobalUserRight keeps its default of 0.
            if (imos.MVVMHelper.ServiceLocator.TryResolve(out appSettings))
            {
                object val = appSettings.GetSetting("GUI_USER_RIGHTS");
                if (val != null)
                {
                    // Convert.ToInt32 throws when the setting value cannot be converted, for
                    // example a non-numeric string.
                    _GlobalUserRight = Convert.ToInt32(val);
                }
                else
                {
                    // A missing setting (null) falls back to 2, which differs from the 0 left when
                    // the settings service itself is absent.
                    _GlobalUserRight = 2;
                }
            }

            // The name is editable with at most 30 characters until one of the Fill...Translation
            // methods switches editing off.
            NameEnabled = true;
            NameMaxLength = 30;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns null because these settings live in this object's own properties rather than in
        /// a database item.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            
            return null;
        }

        /// <summary>
        /// Resets both images and sets the name; Properties is left untouched.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;
            Name = name;
   
        }

        public void FillPropertyXMLTranslation()
        {
            NameEnabled = false;

            var properties = new ObservableCollection<BasePropertyViewModel>();

            var groupSetting = FillXMLTranslationProperties();
            groupSetting.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            properties.Add(groupSetting);  

            // DestroyProperties is called only after the new group is fully built, and just before
            // the old collection is replaced.
            DestroyProperties();
            this.Properties = properties;

            // Properties is assigned directly, so notifications for it and for PropertyGridVisible
            // are raised explicitly for bound views to refresh.
            this.OnPropertyChanged(() => this.Properties);
            this.OnPropertyChanged(() => this.PropertyGridVisible);

            IsImageVisibility = false;

        }


        /// <summary>
        /// Same sequence as FillPropertyXMLTranslation, but built through
        /// FillDatabaseTranslationProperties; in the code here both produce the same rows.
        /// </summary>
        public void FillPropertyDatabaseTranslation()
        {
            NameEnabled = false;

            var properties = new ObservableCollection<BasePropertyViewModel>();

            var groupSetting = FillDatabaseTranslationProperties();
            groupSetting.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            properties.Add(groupSetting);

            DestroyProperties();
            this.Properties = properties;

            this.OnPropertyChanged(() => this.Properties);
            this.OnPropertyChanged(() => this.PropertyGridVisible);

            IsImageVisibility = false;

        }

        /// <summary>
        /// Rows are added in a fixed order: server, database, user, password, a spacer, source
        /// language, destination language, and a closing spacer.
        /// </summary>
        private GroupPropertyViewModel FillXMLTranslationProperties()
        {
            TextBoxWithOpenFiledialogPropertyViewModel text = new TextBoxWithOpenFiledialogPropertyViewModel();

            TextBoxWithOpenFiledialogPropertyViewModel text1 = new TextBoxWithOpenFiledialogPropertyViewModel();

            TextBoxWithOpenFiledialogPropertyViewModel text2 = new TextBoxWithOpenFiledialogPropertyViewModel();

    

            _groupSettings = new GroupPropertyViewModel();
            _groupSettings.Label = Translate(19713, "Grundeinstellungen");
            _groupSettings.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            _groupSettings.IsExpanded = true;
          
            // Server

            var TRANSLATESERVER = this.CreateTextBox(7829, "Server", FIELD_ID.TRANSLATESERVER, null);
            _groupSettings.Properties.Add(TRANSLATESERVER);

            // Database
            var TRANSLATEDB = this.CreateTextBox(7830, "Datenbank", FIELD_ID.TRANSLATEDB, null);
            _groupSettings.Properties.Add(TRANSLATEDB);

            // User
            var TRANSLATEUSER = this.CreateTextBox(7827, "Benutzer", FIELD_ID.TRANSLATEUSER, null);
            _groupSettings.Properties.Add(TRANSLATEUSER);

            // Password
            var TRANSLATEPWD = this.CreateTextBox(7828, "Passwort", FIELD_ID.TRANSLATEPWD, null);
            _groupSettings.Properties.Add(TRANSLATEPWD);

            // An empty row separates the connection fields from the language choices.
            _groupSettings.Properties.Add(new EmptyPropertyViewModel());

            //Source Language 

            ObservableCollection<DataListElement> languages = new ObservableCollection<DataListElement>();
            // The Index values are not contiguous: 9 is absent, and the list jumps from 18 to 101,
            // 200 and 201. The Index is what SetComboBoxValue stores, so changing one changes the
            // persisted language value.
            languages.Add(new DataListElement() { Index = 1, Name = "GER" });
            languages.Add(new DataListElement() { Index = 2, Name = "ENG" });
            languages.Add(new DataListElement() { Index = 3, Name = "FRC" });
            languages.Add(new DataListElement() { Index = 4, Name = "ITA" });
            languages.Add(new DataListElement() { Index = 5, Name = "ESP" });
            languages.Add(new DataListElement() { Index = 6, Name = "PTG" });
            languages.Add(new DataListElement() { Index = 7, Name = "CZE" });
            languages.Add(new DataListElement() { Index = 8, Name = "NLD" });
            languages.Add(new DataListElement() { Index = 10, Name = "PLK" });
            languages.Add(new DataListElement() { Index = 11, Name = "HEB" });
            languages.Add(new DataListElement() { Index = 12, Name = "RUS" });
            languages.Add(new DataListElement() { Index = 13, Name = "SLO" });
            languages.Add(new DataListElement() { Index = 14, Name = "HUN" });
            languages.Add(new DataListElement() { Index = 15, Name = "LIT" });
            languages.Add(new DataListElement() { Index = 16, Name = "BLG" });
            languages.Add(new DataListElement() { Index = 17, Name = "EST" });
            languages.Add(new DataListElement() { Index = 18, Name = "TUR" });
            languages.Add(new DataListElement() { Index = 101, Name = "BGL" });
            languages.Add(new DataListElement() { Index = 200, Name = "ZHO" });
            languages.Add(new DataListElement() { Index = 201, Name = "CHN" });

            // Both combo boxes receive the same languages collection instance.
            var TRANSLATELANGUAGESRC = this.CreateComboBox(99999, "Quellsprache", FIELD_ID.TRANSLATELANGUAGESRC, null, languages);
            _groupSettings.Properties.Add(TRANSLATELANGUAGESRC);

            //Destination Language 

            var TRANSLATELANGUAGEDEST = this.CreateComboBox(99999, "Zielsprache", FIELD_ID.TRANSLATELANGUAGEDEST, null, languages);
            _groupSettings.Properties.Add(TRANSLATELANGUAGEDEST);

            _groupSettings.Properties.Add(new EmptyPropertyViewModel());


            // The group is returned and also remains in _groupSettings.
            return _groupSettings;
        }



        /// <summary>
        /// Builds rows in the same order and with the same ids as FillXMLTranslationProperties, so
        /// the Get/Set overrides serve both.
        /// </summary>
        private GroupPropertyViewModel FillDatabaseTranslationProperties()
        {
            TextBoxWithOpenFiledialogPropertyViewModel text = new TextBoxWithOpenFiledialogPropertyViewModel();

            TextBoxWithOpenFiledialogPropertyViewModel text1 = new TextBoxWithOpenFiledialogPropertyViewModel();

            TextBoxWithOpenFiledialogPropertyViewModel text2 = new TextBoxWithOpenFiledialogPropertyViewModel();



            _groupSettings = new GroupPropertyViewModel();
            _groupSettings.Label = Translate(19713, "Grundeinstellungen");
            _groupSettings.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            _groupSettings.IsExpanded = true;

            // Server

            var TRANSLATESERVER = this.CreateTextBox(7829, "Server", FIELD_ID.TRANSLATESERVER, null);
            _groupSettings.Properties.Add(TRANSLATESERVER);

            // Database
            var TRANSLATEDB = this.CreateTextBox(7830, "Datenbank", FIELD_ID.TRANSLATEDB, null);
            _groupSettings.Properties.Add(TRANSLATEDB);

            // User
            var TRANSLATEUSER = this.CreateTextBox(7827, "Benutzer", FIELD_ID.TRANSLATEUSER, null);
            _groupSettings.Properties.Add(TRANSLATEUSER);

            // Password
            var TRANSLATEPWD = this.CreateTextBox(7828, "Passwort", FIELD_ID.TRANSLATEPWD, null);
            _groupSettings.Properties.Add(TRANSLATEPWD);

            _groupSettings.Properties.Add(new EmptyPropertyViewModel());

            //Source Language 

            ObservableCollection<DataListElement> languages = new ObservableCollection<DataListElement>();
            languages.Add(new DataListElement() { Index = 1, Name = "GER" });
            languages.Add(new DataListElement() { Index = 2, Name = "ENG" });
            languages.Add(new DataListElement() { Index = 3, Name = "FRC" });
            languages.Add(new DataListElement() { Index = 4, Name = "ITA" });
            languages.Add(new DataListElement() { Index = 5, Name = "ESP" });
            languages.Add(new DataListElement() { Index = 6, Name = "PTG" });
            languages.Add(new DataListElement() { Index = 7, Name = "CZE" });
            languages.Add(new DataListElement() { Index = 8, Name = "NLD" });
            languages.Add(new DataListElement() { Index = 10, Name = "PLK" });
            languages.Add(new DataListElement() { Index = 11, Name = "HEB" });
            languages.Add(new DataListElement() { Index = 12, Name = "RUS" });
            languages.Add(new DataListElement() { Index = 13, Name = "SLO" });
            languages.Add(new DataListElement() { Index = 14, Name = "HUN" });
            languages.Add(new DataListElement() { Index = 15, Name = "LIT" });
            languages.Add(new DataListElement() { Index = 16, Name = "BLG" });
            languages.Add(new DataListElement() { Index = 17, Name = "EST" });
            languages.Add(new DataListElement() { Index = 18, Name = "TUR" });
            languages.Add(new DataListElement() { Index = 101, Name = "BGL" });
            languages.Add(new DataListElement() { Index = 200, Name = "ZHO" });
            languages.Add(new DataListElement() { Index = 201, Name = "CHN" });

            var TRANSLATELANGUAGESRC = this.CreateComboBox(99999, "Quellsprache", FIELD_ID.TRANSLATELANGUAGESRC, null, languages);
            _groupSettings.Properties.Add(TRANSLATELANGUAGESRC);
  
            var TRANSLATELANGUAGEDEST = this.CreateComboBox(99999, "Zielsprache", FIELD_ID.TRANSLATELANGUAGEDEST, null, languages);
            _groupSettings.Properties.Add(TRANSLATELANGUAGEDEST);

            _groupSettings.Properties.Add(new EmptyPropertyViewModel());


            return _groupSettings;
        }

        /// <summary>
        /// Gibt den Textwert der jeweiligen Property aus.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // "as FIELD_ID?" gives null when T is not FIELD_ID, and then no case matches. An
            // unmatched id, including either language id, returns the empty string. A matched
            // property that was never set returns null.
            var typeCast = type as FIELD_ID?;
            var val = string.Empty;

            switch (typeCast)
            {
                case FIELD_ID.TRANSLATESERVER:
                    val = this.Translate_SERVER;
                    break;
                case FIELD_ID.TRANSLATEDB:
                    val = this.Translate_DB;
                    break;
                case FIELD_ID.TRANSLATEUSER:
                    val = this.Translate_USER;
                    break;
                case FIELD_ID.TRANSLATEPWD:
                    val = this.Translate_PWD;
                    break;
            }
            return val;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Returns the stored Index boxed as int, not a DataListElement. Any other id gives
            // null.
            var typeCast = type as FIELD_ID?;
            object val = null;

            switch (typeCast)
            {
                case FIELD_ID.TRANSLATELANGUAGESRC:
                    val = Translate_LanguageSRC;
                    break;
                case FIELD_ID.TRANSLATELANGUAGEDEST:
                    val = Translate_LanguageDEST;
                    break;
                
            }
            return val;
        }

     

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var typeCast = type as FIELD_ID?;

            // Unlike the getters, a non-FIELD_ID type throws here. Combo ids pass this check and
            // are silently ignored by the switch.
            if (typeCast == null)
                throw new NotSupportedException();

            switch (typeCast)
            {
                case FIELD_ID.TRANSLATESERVER:
                    Translate_SERVER = newValue;
                    break;
                case FIELD_ID.TRANSLATEDB:
                    Translate_DB = newValue;
                    break;

                case FIELD_ID.TRANSLATEUSER:
                    Translate_USER = newValue;
                    break;

                case FIELD_ID.TRANSLATEPWD:
                    Translate_PWD = newValue;
                    break;




            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            // No null check here: a non-FIELD_ID type simply matches no case and nothing is
            // stored.
            var typeCast = type as FIELD_ID?;

            switch (typeCast)
            {
                case FIELD_ID.TRANSLATELANGUAGESRC:
                    // Only the Index is kept, so a null newValue for a language id throws a
                    // NullReferenceException.
                    Translate_LanguageSRC = newValue.Index;
                    break;

                case FIELD_ID.TRANSLATELANGUAGEDEST:
                    Translate_LanguageDEST = newValue.Index;
                    break;
            }
        }

        #endregion
    }
}
