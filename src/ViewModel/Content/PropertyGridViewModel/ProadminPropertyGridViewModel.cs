/*
 * Shows one order record of type Proadmin as a grouped property grid and writes edits back to the
 * database. The constructor first calls fillFileDictionary, which reads ini settings into _dic
 * (field to list-file path) and into the fifteen field labels. It then reads the order folder path
 * and the user-rights level from the application settings. FillPropertyGrid(id) clears the
 * condition lookup cache, loads the record through LoadOrderData, picks the preview image in
 * SetTheImages and rebuilds every group in CreateProperies. Each editor reads and writes the
 * shared _auftrag record through the Get/Set overrides, which are keyed by FIELD_ID. SaveData,
 * SaveAs and DeleteData persist the record, and the two save paths first commit text typed into
 * the editable combo boxes held in _editableComboBoxList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using imos.MVVMHelper;
using WPFFramework;
using WPFFramework.ViewModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ElementManagerControl.View;
using ElementManagerControl.HelperClassen;
using imos.MVVMHelper;
using ElementManagerControl.Services;
using EnumShare;
using WPFFramework.Services;
using WPFFramework.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model;
using imos.Data.Model.Auftragsdaten;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bots;
using imos.Data.Model.Favorites;
using System.Windows;


namespace ElementManagerControl.ViewModel.Content.PropertyGridViewModel
{
    public class ProadminPropertyGridViewModel : BasePropertyGridViewModel
    {

        /// <summary>
        /// Created only when ProductionFlag is set while the order group is built, so it stays null
        /// otherwise. SetCheckBoxValue clears its IsChanged flag when it refuses a production
        /// change.
        /// </summary>
        public CheckBoxPropertyViewModel _productionFM;
        /// <summary>
        /// Filled by ServiceLocator.TryResolve, once in fillFileDictionary and again in the
        /// constructor. It stays null when no IApplicationSettings service is registered, and both
        /// callers then skip their settings reads.
        /// </summary>
        private IApplicationSettings? settings;
        /// <summary>
        /// Resolved again on every FillPropertyGrid call, so it follows whatever service is
        /// registered at that moment.
        /// </summary>
        private IimosDataList _dataList;
        #region PATHS OF PARTNAMES
        /// <summary>
        /// Acts as the out target for every ORDER_*_FILE ini read in fillFileDictionary. Only
        /// non-empty results are copied into _dic.
        /// </summary>
        private string _info1Path = string.Empty;
        #endregion


        /// <summary>
        /// Editor for the PICTURE_1 field. Its file dialog starts in the current order's folder,
        /// m_imorderpath followed by Name.
        /// </summary>
        private TextBoxWithOpenFiledialogPropertyViewModel _tbfileOpen;
        /// <summary>
        /// Design specification combo boxes. They are rebuilt on every CreateProperies call and are
        /// disabled while ExternalOrderGUIActive is true.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _designSpec_allgemein;
        private FavoriteComboBoxPropertyViewModel _designSpec_detail;
        /// <summary>
        /// Maps a COLOUR1–5 or INFO1–10 field to the path of its list file. A key exists only when
        /// the ini setting for it was non-empty. GetPartnamesList and the combo-with-button click
        /// handler read this map; nothing outside the constructor writes to it.
        /// </summary>
        private Dictionary<FIELD_ID, string> _dic;
        /// <summary>
        /// Null until IsDesignSpecsEnabled is first read. From then on it holds the cached licence
        /// answer for the lifetime of this instance.
        /// </summary>
        private bool? _isDesignSpecsEnabled;
        /// <summary>
        /// Every editable combo box made through this class's CreateEditableComboBox or
        /// CreateVarEditableComboBox overloads is added here. CreateProperies and Deinitialize
        /// clear it. The save paths walk it so that text the user typed but did not confirm still
        /// reaches the record.
        /// </summary>
        private List<EditableComboBoxPropertyViewModel> _editableComboBoxList = new List<EditableComboBoxPropertyViewModel>();
        /// <summary>
        /// Order root folder taken from the PATH_IMORDER setting. It is joined to Name with no
        /// separator in between, so it must end in a backslash. CheckOrderPicture appends the
        /// backslash if absent and keeps it in this field. Example: "orders\" + "A1" gives the
        /// order folder "orders\A1".
        /// </summary>
        private string m_imorderpath = string.Empty;
        #region INFO NAMES
        /// <summary>
        /// Labels for the grid rows. _nameInfo1–5 label COLOUR1–5, and _nameInfo6–15 label
        /// INFO1–10. fillFileDictionary fills them with "Info n" when the ini value is empty and
        /// with the ToUnicode result otherwise. They stay empty when the API interface cannot be
        /// resolved.
        /// </summary>
        private string _nameInfo1= string.Empty;
        private string _nameInfo2 = string.Empty;
        private string _nameInfo3 = string.Empty;
        private string _nameInfo4 = string.Empty;
        private string _nameInfo5 = string.Empty;
        private string _nameInfo6 = string.Empty;
        private string _nameInfo7 = string.Empty;
        private string _nameInfo8 = string.Empty;
        private string _nameInfo9 = string.Empty;
        private string _nameInfo10 = string.Empty;
        private string _nameInfo11 = string.Empty;
        private string _nameInfo12 = string.Empty;
        private string _nameInfo13 = string.Empty;
        private string _nameInfo14 = string.Empty;
        private string _nameInfo15 = string.Empty;
        #endregion
        #region CACHE FOR KEY BINDINGS
        /// <summary>
        /// A one-entry cache shared by GetNameFromID and GetIDFromName, for both delivery and
        /// payment conditions. It holds only the last resolved ID/name pair and is emptied at the
        /// start of each FillPropertyGrid.
        /// </summary>
        string merkLieferID = string.Empty;
        string merkLieferName = string.Empty;
        #endregion
        /// <summary>
        /// Language code passed to GetCodePageFromLanguage. It becomes "ENG" when the LANGUAGE
        /// setting is null. It stays empty when no settings service exists, which falls through to
        /// the default code page 1252.
        /// </summary>
        string strLanguage = string.Empty;
        private bool _bShowProductionFlag = false;
        private bool _bPartsInProduction = false;

        /// <summary>
        /// A plain field-backed property with no change notification. It must be set before
        /// FillPropertyGrid or CreateProperies, because it only decides whether the "in Produktion"
        /// checkbox is created while the grid is built.
        /// </summary>
        public bool ProductionFlag
        {
            get { return _bShowProductionFlag; }
            set { _bShowProductionFlag = value; }
        }

        /// <summary>
        /// Combined with a stored CMS_Production value of 1, this blocks any checkbox write in
        /// SetCheckBoxValue and shows a message instead.
        /// </summary>
        public bool PartsInProduction
        {
            get { return _bPartsInProduction; }
            set { _bPartsInProduction = value; }
        }


        private bool _bExternalOrderGUIActive = false;
        /// <summary>
        /// Read only while FillGroupProperty_DesignSpec builds the group. Changing it later has no
        /// effect until the grid is rebuilt.
        /// </summary>
        public bool ExternalOrderGUIActive
        {
            get { return _bExternalOrderGUIActive; }
            set { _bExternalOrderGUIActive = value; }
        }

        private bool _bPlanVersionIsActive = false;
        /// <summary>
        /// When true, the order group collapses the favourites button of the construction-rules and
        /// design combo boxes. It is read at build time only.
        /// </summary>
        public bool PlanVersionIsActive
        {
            get { return _bPlanVersionIsActive; }
            set { _bPlanVersionIsActive = value; }
        }


        /// <summary>
        /// The single record that every editor binds to. LoadOrderData or GetMainDataBaseItem
        /// create it on demand. Assigning Auftrag replaces it without rebuilding the grid, so
        /// existing editors keep pointing at the old instance until CreateProperies runs again.
        /// </summary>
        protected Proadmin _auftrag;
        public Proadmin Auftrag
        {
            get { return _auftrag; }
            set { _auftrag = value; }
        }

        /// <summary>
        /// Taken from GUI_USER_RIGHTS through Convert.ToInt32, which throws on non-numeric text. It
        /// defaults to 0 when the setting is absent. The owner combo box is enabled only when this
        /// value is 0.
        /// </summary>
        private int _GlobalUserRight { get; set; }

        /// <summary>
        /// _dic must exist before fillFileDictionary runs, because that method adds entries to it.
        /// The settings read below then fills the order path and the user rights from the same
        /// settings service.
        /// </summary>
        public ProadminPropertyGridViewModel()
        {
            _dic = new Dictionary<FIELD_ID, string>();
            fillFileDictionary();
            #region SETTINGS
            if (ServiceLocator.TryResolve<IApplicationSettings>(out settings))
            {
                 
                // Stored exactly as configured; see m_imorderpath for the trailing-backslash rule.
                object pathSetting = settings.GetSetting("PATH_IMORDER");
                if (pathSetting != null)
                {
                    m_imorderpath = pathSetting.ToString();
                }
                object userRigths = settings.GetSetting("GUI_USER_RIGHTS");
                if (userRigths != null)
                {
                    _GlobalUserRight = Convert.ToInt32(userRigths);
                }
            }
            #endregion
            // Sets the base grid's image visibility flag to true so the header image area is
            // shown.
            IsImageVisibility = true;
        }
       
        #region BasePropertyGridViewModel EINSTELLUNGEN
    
        /// <summary>
        /// Clears the combo-box list and unsubscribes from the message broker before the base class
        /// tears down the rest. Without the clear, stale boxes would survive into the next grid.
        /// </summary>
        protected override void Deinitialize()
        {
            _editableComboBoxList.Clear();

            RemoveMessageMethodsFromMessageBroker();

            base.Deinitialize();
        }
        #endregion
        #region EINSTELLUNGEN DER PROPERTYGRIDVIEWMODEL
        /// <summary>
        /// Subscribes this grid to the message broker. Pair each call with DisableReceiver or
        /// Deinitialize, which both unsubscribe.
        /// </summary>
        public void EnableReceiver()
        {
            AddMessageMethodsToMessageBroker();
          
        }
     
        /// <summary>
        /// Unsubscribes the handlers that EnableReceiver added.
        /// </summary>
        public void DisableReceiver()
        {
            RemoveMessageMethodsFromMessageBroker();
        }

        
        #endregion

        #region IMSGFILE EINLESEN
        /// <summary>
        /// Runs once from the constructor. It sets strLanguage first, because the label conversion
        /// below depends on it. It then reads fifteen list-file paths and fifteen labels from the
        /// ini. If the API interface does not resolve, _dic stays empty and the labels stay empty
        /// strings rather than "Info n".
        /// </summary>
        private void fillFileDictionary()
        {
            if (ServiceLocator.TryResolve<IApplicationSettings>(out settings))
            {
                // A non-null setting is used through ToString; only a null setting falls back to
                // "ENG".
                object objLang= settings.GetSetting("LANGUAGE");
                if (objLang != null)
                {
                    strLanguage = objLang.ToString();
                }
                else
                {
                    strLanguage = "ENG";
                }
            }
            IimosAPIInterface? foundImosAPIAutoCadInterface = null;
            ServiceLocator.TryResolve(out foundImosAPIAutoCadInterface);
            if (null != foundImosAPIAutoCadInterface)
            {
                //Partnamen holen und file-Liste einlesen
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO1_FILE", "", out _info1Path);
                // Empty values are skipped, so the field has no list file and its button does
                // nothing. Dictionary.Add throws on a duplicate key, but each FIELD_ID is added at
                // most once here and this method runs only from the constructor.
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO1, _info1Path);
                _info1Path= string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO2_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO2, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO3_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO3, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO4_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO4, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO5_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO5, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO6_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO6, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO7_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO7, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO8_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO8, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO9_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO9, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_INFO10_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.INFO10, _info1Path);
                _info1Path = string.Empty;
                
                // The ORDER_COLORn_FILE keys map to FIELD_ID.COLOURn. The key spelling differs
                // from the enum, and the mapping depends on exactly these pairs.
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_COLOR1_FILE", "", out _info1Path);
                if(!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.COLOUR1, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_COLOR2_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.COLOUR2, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_COLOR3_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.COLOUR3, _info1Path);
                _info1Path = string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_COLOR4_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.COLOUR4, _info1Path);
                _info1Path= string.Empty;
                foundImosAPIAutoCadInterface.GetImosIniSetting("OPEN-ORDER", "ORDER_COLOR5_FILE", "", out _info1Path);
                if (!string.IsNullOrEmpty(_info1Path))
                    _dic.Add(FIELD_ID.COLOUR5, _info1Path);


                // The NAME_ORDERCOLOUR1–5 ini keys fill _nameInfo1–5, which label the colour rows.
                // An empty value becomes "Info n"; any other value is passed through ToUnicode for
                // the configured language.
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR1", "",out _nameInfo1);
                if(string.IsNullOrEmpty(_nameInfo1))
                    _nameInfo1 = "Info 1";
                else
                {
                    _nameInfo1 = ToUnicode(_nameInfo1, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR2", "",out _nameInfo2);
                if(string.IsNullOrEmpty(_nameInfo2))
                    _nameInfo2 = "Info 2";
                else
                {
                    _nameInfo2 = ToUnicode(_nameInfo2, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR3", "",out _nameInfo3);
                if(string.IsNullOrEmpty(_nameInfo3))
                    _nameInfo3 = "Info 3";
                else
                {
                    _nameInfo3 = ToUnicode(_nameInfo3, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR4", "",out _nameInfo4);
                if(string.IsNullOrEmpty(_nameInfo4))
                    _nameInfo4 = "Info 4";
                else
                {
                    _nameInfo4 = ToUnicode(_nameInfo4, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR5", "",out _nameInfo5);
                if(string.IsNullOrEmpty(_nameInfo5))
                    _nameInfo5 = "Info 5";
                else
                {
                    _nameInfo5 = ToUnicode(_nameInfo5, strLanguage);
                }

                // The label index is offset by five from here on. NAME_ORDERINFOn fills
                // _nameInfo(n+5), so NAME_ORDERINFO3 becomes _nameInfo8, which
                // FillGroupProperty_Zusatzinformationen uses as the label of FIELD_ID.INFO3.
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO1", "", out _nameInfo6);
                if (string.IsNullOrEmpty(_nameInfo6))
                    _nameInfo6 = "Info 6";
                else
                {
                    _nameInfo6 = ToUnicode(_nameInfo6, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO2", "", out _nameInfo7);
                if (string.IsNullOrEmpty(_nameInfo7))
                    _nameInfo7 = "Info 7";
                else
                {
                    _nameInfo7 = ToUnicode(_nameInfo7, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO3", "", out _nameInfo8);
                if (string.IsNullOrEmpty(_nameInfo8))
                    _nameInfo8 = "Info 8";
                else
                {
                    _nameInfo8 = ToUnicode(_nameInfo8, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO4", "", out _nameInfo9);
                if (string.IsNullOrEmpty(_nameInfo9))
                    _nameInfo9 = "Info 9";
                else
                {
                    _nameInfo9 = ToUnicode(_nameInfo9, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO5", "", out _nameInfo10);
                if (string.IsNullOrEmpty(_nameInfo10))
                    _nameInfo10 = "Info 10";
                else
                {
                    _nameInfo10 = ToUnicode(_nameInfo10, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO6", "", out _nameInfo11);
                if (string.IsNullOrEmpty(_nameInfo11))
                    _nameInfo11 = "Info 11";
                else
                {
                    _nameInfo11 = ToUnicode(_nameInfo11, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO7", "", out _nameInfo12);
                if (string.IsNullOrEmpty(_nameInfo12))
                    _nameInfo12 = "Info 12";
                else
                {
                    _nameInfo12 = ToUnicode(_nameInfo12, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO8", "", out _nameInfo13);
                if (string.IsNullOrEmpty(_nameInfo13))
                    _nameInfo13 = "Info 13";
                else
                {
                    _nameInfo13 = ToUnicode(_nameInfo13, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO9", "", out _nameInfo14);
                if (string.IsNullOrEmpty(_nameInfo14))
                    _nameInfo14 = "Info 14";
                else
                {
                    _nameInfo14 = ToUnicode(_nameInfo14, strLanguage);
                }
                foundImosAPIAutoCadInterface.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO10", "", out _nameInfo15);
                if (string.IsNullOrEmpty(_nameInfo15))
                    _nameInfo15 = "Info 15";
                else
                {
                    _nameInfo15 = ToUnicode(_nameInfo15, strLanguage);
                }
              

            }
        }

        /// <summary>
        /// Maps the three-letter language code to a code page number for ToUnicode. The match is
        /// exact and case-sensitive, so "RUS" gives 1251 while "rus" or any unlisted code falls to
        /// the default of 1252.
        /// </summary>
        private int GetCodePageFromLanguage(string strLanguage)
        {
            int iCodePage = 1252;

            switch (strLanguage)
            {
                case "GER":
                    iCodePage = 1252;
                    break;

                case "ENG":
                    iCodePage = 1252;
                    break;

                case "ITA":
                    iCodePage = 1252;
                    break;

                case "NLD":
                    iCodePage = 1252;
                    break;

                case "ESP":
                    iCodePage = 1252;
                    break;

                case "BGL":
                    iCodePage = 1252;
                    break;

                case "FRC":
                    iCodePage = 1252;
                    break;

                case "PTG":
                    iCodePage = 1252;
                    break;

                case "FIN":
                    iCodePage = 1252;
                    break;

                case "BLG":
                    iCodePage = 1251;
                    break;

                case "CZE":
                    iCodePage = 1250;
                    break;

                case "HUN":
                    iCodePage = 1250;
                    break;

                case "PLK":
                    iCodePage = 1250;
                    break;

                case "RUS":
                    iCodePage = 1251;
                    break;

                case "SLO":
                    iCodePage = 1250;
                    break;

                case "ROM":
                    iCodePage = 1250;
                    break;

                case "SVK":
                    iCodePage = 1250;
                    break;

                case "LIT":
                    iCodePage = 1257;
                    break;

                case "EST":
                    iCodePage = 1257;
                    break;

                case "HEB": //hebräisch
                    iCodePage = 1255;
                    break;
                case "CHN":
                    iCodePage = 950;
                    break;

                // "ZHO" is accepted as well as "CHN", and both yield 950.
                case "ZHO": //needed for OLD IMOS.INI!!!
                    iCodePage = 950;
                    break;

                case "JPN":
                    iCodePage = 932;
                    break;

                case "KOR":
                    iCodePage = 949;
                    break;

                case "THA":
                    iCodePage = 874;
                    break;

                case "VNM":
                    iCodePage = 1258;
                    break;

                case "TUR":
                    iCodePage = 1254;
                    break;

                case "GRC":
                    iCodePage = 1253;
                    break;

                case "PER":
                    iCodePage = 1252;
                    break;

                case "BRA":
                    iCodePage = 1252;
                    break;

                default:
                    iCodePage = 1252;
                    break;
            }

            return iCodePage;
        }
        /// <summary>
        /// Converts the string to the unicode 
        /// </summary>
        /// <param name="value">string which we whoud convert</param>
        /// <returns>the converted string</returns>
        public string ToUnicode(string value, string strLanguage)
        {

            // The target code page comes from the language, so the same stored label can decode
            // differently under another LANGUAGE setting.
            int iCodePage = GetCodePageFromLanguage(strLanguage);
            // The input string is first encoded with Encoding.Default. Those bytes are then read
            // back as if they were in the language's code page.
            var ascii = System.Text.Encoding.Default;
            var unicode = System.Text.Encoding.Unicode;

            Encoding encSystem = Encoding.GetEncoding(iCodePage);
            // A null or empty value skips conversion and is returned unchanged.
            if (encSystem != null && !string.IsNullOrEmpty(value))
            {
                var UnicodeBytes = ascii.GetBytes(value);
                // When the language code page differs from Encoding.Default's code page, the
                // Default-encoded bytes are decoded as the language code page into UTF-16. For
                // example, with strLanguage "RUS" (1251) and a Default page of 1252, each byte
                // keeps its value but is read under 1251.
                if (ascii.CodePage != encSystem.CodePage)
                {
                    byte[] WindowsBytes = System.Text.Encoding.Convert(encSystem, unicode, UnicodeBytes);
                    return unicode.GetString(WindowsBytes);
                }
                else
                {
                    // When both code pages match, this is a round trip from Encoding.Default to
                    // UTF-16 with no reinterpretation.
                    var WindowsBytes = System.Text.Encoding.Convert(ascii, unicode, UnicodeBytes);
                    return unicode.GetString(WindowsBytes);
                }

            }
            return value;
        }
        #endregion

        #region PROPERTYGRIDVIEWMODEL AUSFÜLLEN

        /// <summary>
        /// The lookup cache is reset before loading so that a name or ID cached from the previous
        /// order cannot match. Name is taken from the record before SetTheImages, because the image
        /// paths are built from it. CreateProperies runs last, once the record and images are
        /// ready.
        /// </summary>
        public override void FillPropertyGrid(string id)
        {
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            merkLieferID = string.Empty;
            merkLieferName = string.Empty;
            LoadOrderData(id);
            // LoadOrderData always leaves _auftrag set, so this guard only matters for overrides
            // of LoadOrderData.
            if (this._auftrag != null)
                this.Name = this._auftrag.Name;
            SetTheImages();
            CreateProperies();
        }

        /// <summary>
        /// Picks Image1 in three steps. First, an existing absolute Picture_1 file is used. Second,
        /// a bare Picture_1 file name is looked up under the order's POSITION folder. Third, the
        /// order folder is searched for an image named after the order, and if none exists a
        /// built-in resource is used. Image2 is always cleared. Example: with "orders\", "A1" and
        /// "p.png", the second step checks "orders\A1\POSITION\p.png".
        /// </summary>
        private void SetTheImages()
        {
            bool bSetPicture = false;
            // Requires _auftrag to be non-null; FillPropertyGrid and the PICTURE_1 setter only
            // call this after a record exists.
            if (!string.IsNullOrEmpty(this._auftrag.Picture_1))
            {
                if (File.Exists(this._auftrag.Picture_1))
                {
                    bSetPicture = true;
                    // This path builds the BitmapImage from the Uri directly, not through
                    // GetImage, so the OnLoad cache option is not applied here.
                    Image1 = new BitmapImage(new Uri(this._auftrag.Picture_1));
                }
                else if (!this._auftrag.Picture_1.Contains("\\"))
                {
                    // Only a value with no backslash is treated as a file copied by
                    // CheckOrderPicture. A relative value that contains a backslash and does not
                    // exist skips straight to the fallback below.
                    string strPicPath = this.m_imorderpath + this.Name + "\\POSITION\\" + this._auftrag.Picture_1;
                    if (File.Exists(strPicPath))
                    {
                        bSetPicture = true;
                        Image1=GetImage(strPicPath);
                    }
                }
            }

            // For order "A1" under "orders\", the fallback candidates are "orders\A1\A1.png", then
            // ".jpg", then ".bmp", tried in that order. The first file that exists wins.
            string strImgPath = this.m_imorderpath + this.Name + "\\" + this.Name;

            if (!bSetPicture)
            {
                if (File.Exists(strImgPath + ".png"))
                    Image1=GetImage(strImgPath + ".png");
                else if (File.Exists(strImgPath + ".jpg"))
                    Image1 = GetImage(strImgPath + ".jpg");
                else if (File.Exists(strImgPath + ".bmp"))
                    Image1 = GetImage(strImgPath + ".bmp");
                else
                {
                    // No order image exists, so the built-in PREV_HEADDATA resource is shown.
                    Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
                }
            }
            Image2 = null;
        }

        /// <summary>
        /// BitmapCacheOption.OnLoad makes WPF read the whole file at EndInit, so the file is not
        /// kept open afterwards. A blank path returns null. If Uri creation or EndInit throws, the
        /// error is logged and the same BitmapImage instance is still returned, not null.
        /// </summary>
        public BitmapImage? GetImage(string picpath)
        {
            BitmapImage? bitmapImage = null;
            if (!string.IsNullOrWhiteSpace(picpath))
            {
                try
                {
                    bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.CreateOptions = BitmapCreateOptions.DelayCreation;
                    bitmapImage.UriSource = new Uri(picpath);
                    bitmapImage.EndInit();
                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.GetImage, SeverityE.Error, "imosRoomplanOpeningViewModel GetImage Error:" + ex.ToString());
                }
            }
            return bitmapImage;
        }


        /// <summary>
        /// Restores the expanded state of the group rows. Keys are the zero-based position of each
        /// GroupPropertyViewModel among Properties, as strings ("0", "1", …); non-group entries do
        /// not advance the index. A key not present leaves that group unchanged. The design-spec
        /// group exists only when licensed and the record is not a room, so the same index can name
        /// different groups for different orders.
        /// </summary>
        public void SetControlSettings(Dictionary<string, bool> _settings)
        {
            int iDStartIndex = 0;
            foreach (var item in this.Properties)
            {
                if (item != null)
                {
                    if (item is GroupPropertyViewModel)
                    {
                        GroupPropertyViewModel groupVM = (GroupPropertyViewModel)item;
                        if (_settings.ContainsKey(iDStartIndex.ToString()))
                        {
                            groupVM.IsExpanded = _settings[iDStartIndex.ToString()];
                        }
                        iDStartIndex++;
                    }

                }
            }
        }

        /// <summary>
        /// Produces the dictionary that SetControlSettings consumes, using the same group-position
        /// numbering. With four groups the keys are "0" to "3", each holding that group's
        /// IsExpanded value.
        /// </summary>
        public Dictionary<string, bool> GetControlSettings()
        {
            Dictionary<string, bool> _settings = new Dictionary<string, bool>();
            int iDStartIndex = 0;
            foreach (var item in this.Properties)
            {
                if (item != null)
                {
                    if (item is GroupPropertyViewModel)
                    {
                        GroupPropertyViewModel groupVM = (GroupPropertyViewModel)item;
                        _settings.Add(iDStartIndex.ToString(), groupVM.IsExpanded);
                        iDStartIndex++;
                    }

                }
            }
            return _settings;
        }
        #endregion
        /// <summary>
        /// Gives the base class a record even before any load. When none exists, a new Proadmin is
        /// created with empty fields, and later edits land in that instance.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_auftrag == null)
            {
                _auftrag = new Proadmin(_sqlConnect);
                _auftrag.ReadEmptyFields();
            }
            return (ImosDataBase)_auftrag;
        }

        #region PROPERTYGRIDVIEWMODEL TEXTBOX-CULTURE-CHECKBOX FUNCTIONS: Create, Set, Get

        /// <summary>
        /// Liefert, ob Designspezifikationen vorhandenen sind, ob Lizenz vorhandenen ist oder nicht.
        /// </summary>
        protected bool IsDesignSpecsEnabled
        {
            // Asks DongleHelperClass.FeatureIdExistsEx at most once per instance and reuses the
            // answer, so a licence change during the session is not seen by this view model.
            get
            {
                bool isEnabled;

                if (_isDesignSpecsEnabled.HasValue)
                    isEnabled = _isDesignSpecsEnabled.Value;
                else
                    _isDesignSpecsEnabled = isEnabled = DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.GUI_DETAILSPEC);

                return isEnabled;
            }
        }
        /// <summary>
        /// Rebuilds the whole grid. The combo-box list is cleared first, because the Create*
        /// helpers below append to it. Groups are added in a fixed order, and SetControlSettings
        /// indices depend on that order. The old properties are destroyed only after the new set is
        /// complete, and then Properties is replaced and change notification raised.
        /// </summary>
        public void CreateProperies()
        {
            _editableComboBoxList.Clear();
            ObservableCollection<BasePropertyViewModel> fields = new ObservableCollection<BasePropertyViewModel>();
            #region GROUP Designspezifikation
            // The design-specification group appears only with the licence feature, a loaded
            // record, and a record type other than ROOM.
            if (IsDesignSpecsEnabled && _auftrag != null && _auftrag.Type != (int)elementTypes.ROOM)
            {
                GroupPropertyViewModel group1 = FillGroupProperty_DesignSpec();
                group1.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPORDERINFO_16);
                fields.Add(group1);
            }
            #endregion
            #region GROUP AUFTRAGINFO
            GroupPropertyViewModel groupProp1 = FillGroupProperty_Order();
            groupProp1.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPORDERINFO_16);
            fields.Add(groupProp1);
            #endregion

            #region GROUP TERMINE
            GroupPropertyViewModel termineProp2 = FillGroupProperty_Termine();
            termineProp2.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCALENDAR_16);
            fields.Add(termineProp2);
            #endregion
            #region GROUP LIEFERBEDINGUNGEN
            GroupPropertyViewModel groupProp4 = FillGroupProperty_Bedingungen();
            groupProp4.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCHARACTERISTIC_16);
            fields.Add(groupProp4);
            #endregion
            #region GROUP FARBINFO
            GroupPropertyViewModel groupProp2 = FillGroupProperty_Farbinfo();
            groupProp2.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCOLORCODE_16);

            fields.Add(groupProp2);
            #endregion

            #region GROUP ZUSATZINFO
            GroupPropertyViewModel groupProp3 = FillGroupProperty_Zusatzinformationen();
            groupProp3.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPADDITIONALINFO_16);

            fields.Add(groupProp3);
            #endregion

            #region GROUP VERLAUF
            GroupPropertyViewModel groupProp5 = FillGroupProperty_Verlauf();
            groupProp5.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPHISTORY_16);

            fields.Add(groupProp5);
            #endregion


            

            // Old property view models are released before the new collection is assigned, so
            // bindings never see both sets at once.
            DestroyProperties();
            this.Properties = fields;
            OnPropertyChanged(() => Properties);
        }

        /// <summary>
        /// Calls from this class bind to these overloads rather than the base ones. Each overload
        /// switches off lost-focus handling and registers the box in _editableComboBoxList. Because
        /// focus loss no longer commits typed text, the save paths commit it by running each box's
        /// InsertItemCommand through InsertEnteredItemsIntoEditableComboBoxes.
        /// </summary>
        protected EditableComboBoxPropertyViewModel CreateEditableComboBox<T>(int labelId, string defaultLabel, T fieldId, imos.Data.IimosData model, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            var editableComboBox = base.CreateEditableComboBox<T>(labelId, defaultLabel, fieldId, model, partType);
            editableComboBox.EnableLostFocusCommand = false;
            _editableComboBoxList.Add(editableComboBox);
            return editableComboBox;
        }

        /// <summary>
        /// Same registration as the labelId overload, but takes a ready label string. The colour
        /// and info groups use this form with their ini-derived names.
        /// </summary>
        protected EditableComboBoxPropertyViewModel CreateEditableComboBox<T>(string label, T fieldId, imos.Data.IimosData model, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {

            var editableComboBox = base.CreateEditableComboBox<T>(label, fieldId, model, partType);
            editableComboBox.EnableLostFocusCommand = false;
            _editableComboBoxList.Add(editableComboBox);
            return editableComboBox;

        }

        /// <summary>
        /// Variant for VarEditableComboBoxPropertyViewModel with the same lost-focus rule and the
        /// same registration.
        /// </summary>
        protected VarEditableComboBoxPropertyViewModel CreateVarEditableComboBox<T>(int labelId, string defaultLabel, T fieldId, imos.Data.IimosData model, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            var editableComboBox = base.CreateVarEditableComboBox<T>(labelId, defaultLabel, fieldId, model, partType);
            editableComboBox.EnableLostFocusCommand = false;
            _editableComboBoxList.Add(editableComboBox);
            return editableComboBox;
            


        }

        /// <summary>
        /// Label-string variant of CreateVarEditableComboBox, registered the same way.
        /// </summary>
        protected VarEditableComboBoxPropertyViewModel CreateVarEditableComboBox<T>(string label, T fieldId, imos.Data.IimosData model, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            
            var editableComboBox = base.CreateVarEditableComboBox<T>(label, fieldId, model, partType);
            editableComboBox.EnableLostFocusCommand = false;
            _editableComboBoxList.Add(editableComboBox);
            return editableComboBox;
        }

        /// <summary>
        /// Runs each registered box's InsertItemCommand when CanExecute allows it. This makes text
        /// still in the edit area reach the record before Update or Insert runs. Boxes whose
        /// command is null or cannot execute are skipped.
        /// </summary>
        private void InsertEnteredItemsIntoEditableComboBoxes()
        {
            foreach (EditableComboBoxPropertyViewModel item in _editableComboBoxList)
            {
                RelayCommand? itemCommand = item.InsertItemCommand;
                if (itemCommand is not null && itemCommand.CanExecute(null))
                {
                    itemCommand.Execute(null);
                }
            }
        }
        #endregion








        #region PROPERTYGRIDVIEWMODEL LOAD/SAVE DATA

        /// <summary>
        /// Reads the row whose ID equals _id into the existing _auftrag, which is created only if
        /// absent. A negative Read result is treated as "not found": the record is then reset to
        /// empty fields with defaults, Id -1, Cnt 1 and both dates set to now, the same values
        /// SaveAs uses before inserting.
        /// </summary>
        public virtual void LoadOrderData(string _id)
        {

            if (_auftrag == null)
            {
                _auftrag = new Proadmin(_sqlConnect);
            }

            imos.Data.WhereTemplate where = new imos.Data.WhereTemplate();
            where.ID = "ID";
            where.Value = _id;
            // Only a negative result triggers the defaults; zero or positive results keep whatever
            // Read loaded.
            if (_auftrag.Read(where) < 0)
            {
                _auftrag.ReadEmptyFields();
                _auftrag.Type = 173;
                _auftrag.Id = -1;
                _auftrag.Cnt = 1;
                _auftrag.ProductionId = -1;
                _auftrag.Name = string.Empty;
                _auftrag.Datecreate = DateTime.Now;
                _auftrag.Lchange = DateTime.Now;
                _auftrag.Exported = 0;
                _auftrag.CMS_Production = 0;
            }

        }

        /// <summary>
        /// Ruft die Speicherfunktionen der Textboxen zur Übertragung der
        /// Daten in das Model auf.
        /// </summary>
        public void SaveData()
        {
            //needed for editablecomboboxes
            InsertEnteredItemsIntoEditableComboBoxes();
            
            //Only set the last change date when the data is saved to DB!!!
            if(_auftrag !=null)
                _auftrag.Lchange = DateTime.Now; 

            //Save data to DB
            _auftrag?.Update();

            //Save creates only the Datachnagelog
            SetDataChangeLog();
        }

        /// <summary>
        /// Inserts a new change-log row on every call, so repeated saves produce one row each. The
        /// row records the record's type and name, its Id as text in Name2, and the owner (Source)
        /// as the user.
        /// </summary>
        public void SetDataChangeLog()
        {
            if (_auftrag != null)
            {
                var changeLog = new imos.Data.Model.Basisdaten.DataChangeLog(_sqlConnect);
                changeLog.ReadEmptyFields();
                changeLog.EventType = (int)rchTypes.CHANGE;
                changeLog.Type = _auftrag.Type;
                changeLog.Name = _auftrag.Name;
                changeLog.Name2 = _auftrag.Id.ToString();
                changeLog.EventDate = System.DateTime.Now;
                changeLog.ImosUser = _auftrag.Source;
                changeLog.Insert();
            }
        }
        /// <summary>
        /// Turns the in-memory record into a new row. It clears Id, sets the quantity, production
        /// ID, new name and fresh dates, and resets the exported and production flags before
        /// Insert. Afterwards this view model represents the copy, not the original. No change-log
        /// row is written on this path.
        /// </summary>
        public void SaveAs(string newname, int newTreeID, int iMenge)
        {
            //needed for editablecomboboxes
            InsertEnteredItemsIntoEditableComboBoxes();
            if (_auftrag != null)
            {
                // The old name must be captured before Name is overwritten, because
                // CopyAllFavorites needs it to find the favourites to duplicate.
                var OldOrderName = _auftrag.Name;
                var NewOrderName = newname;

                _auftrag.Id = -1;
                _auftrag.Cnt = iMenge;
                _auftrag.ProductionId = newTreeID;
                _auftrag.Name = newname;
                _auftrag.Type = 173;
                //updates the Create Date
                _auftrag.Datecreate = DateTime.Now;
                _auftrag.Lchange = DateTime.Now;
                _auftrag.Exported = 0;
                _auftrag.CMS_Production = 0;

                // Favourites are copied only when Insert reports a positive result, so a failed
                // insert leaves them untouched.
                if (_auftrag.Insert() > 0)
                    FavoritesCollection.CopyAllFavorites(_sqlConnect,OldOrderName, NewOrderName);
            }

        }
        /// <summary>
        /// Deletes by the current Id. The in-memory record and grid are left as they are, so the
        /// caller must reload or clear the view.
        /// </summary>
        public void DeleteData()
        {
            if (_auftrag != null)
            {
                imos.Data.WhereTemplate where = new imos.Data.WhereTemplate();
                where.ID = "ID";
                where.Value = _auftrag.Id;
                _auftrag.Delete(where);
            }
        }
        #endregion

        #region PROPERTYGRIDVIEWMODEL PropertyViewModel SET/GET DATA

        /// <summary>
        /// All typed accessors share this gate. T must be FIELD_ID and the record must implement
        /// IProadmin; anything else throws NotSupportedException before the field switch is
        /// reached.
        /// </summary>
        protected override string GetStringValue<T>(imos.Data.IimosData fields, T type)
        {

            var fieldType = type as FIELD_ID?;
            if (fieldType is null || fields is not imos.Data.Model.Auftragsdaten.IProadmin)
                throw new NotSupportedException();

            return GetStringValue((imos.Data.Model.Auftragsdaten.IProadmin)fields, fieldType.Value);
        }
        /// <summary>
        /// Fields not listed here, such as CONT_TYPE, DESIGN, ORDERCONDITION or CMS_PRODUCTION,
        /// return an empty string. Those fields are read through GetComboBoxValue or
        /// GetCheckBoxValue instead.
        /// </summary>
        private string GetStringValue(imos.Data.Model.Auftragsdaten.IProadmin order, FIELD_ID type)
        {
            string value = string.Empty;
            switch (type)
            {
                case FIELD_ID.NAME:
                    value = order.Name;
                    break;
                case FIELD_ID.COMM:
                    value = order.Comm;
                    break;
                case FIELD_ID.ARTNO:
                    value = order.Articleno;
                    break;
                case FIELD_ID.CLIENT:
                    value = order.Client;
                    break;
                case FIELD_ID.PROGRAM:
                    value = order.Program;
                    break;
                case FIELD_ID.EMPLOYEE:
                    value = order.Employee;
                    break;
                case FIELD_ID.SHORTTEXT:
                    value = order.Text_Short;
                    break;
                case FIELD_ID.TEXT:
                    value = order.Text_Long;
                    break;
                case FIELD_ID.COLOUR1:
                    value = order.Colour1;
                    break;
                case FIELD_ID.COLOUR2:
                    value = order.Colour2;
                    break;
                case FIELD_ID.COLOUR3:
                    value = order.Colour3;
                    break;
                case FIELD_ID.COLOUR4:
                    value = order.Colour4;
                    break;
                case FIELD_ID.COLOUR5:
                    value = order.Colour5;
                    break;
                case FIELD_ID.INFO1:
                    value = order.Info1;
                    break;
                case FIELD_ID.INFO2:
                    value = order.Info2;
                    break;
                case FIELD_ID.INFO3:
                    value = order.Info3;
                    break;
                case FIELD_ID.INFO4:
                    value = order.Info4;
                    break;
                case FIELD_ID.INFO5:
                    value = order.Info5;
                    break;
                case FIELD_ID.INFO6:
                    value = order.Info6;
                    break;
                case FIELD_ID.INFO7:
                    value = order.Info7;
                    break;
                case FIELD_ID.INFO8:
                    value = order.Info8;
                    break;
                case FIELD_ID.INFO9:
                    value = order.Info9;
                    break;
                case FIELD_ID.INFO10:
                    value = order.Info10;
                    break;
                case FIELD_ID.DATECREATE:
                    // Creation and change dates are DateTime values shown as culture-dependent
                    // short dates. The delivery, shipping, start and end dates below are stored as
                    // plain text.
                    value = order.Datecreate.ToShortDateString();
                    break;
                case FIELD_ID.LCHANGE:
                    value = order.Lchange.ToShortDateString();
                    break;
                case FIELD_ID.DELIVERY_DATE:
                    value = order.Delivery_Date;
                    break;
                case FIELD_ID.SHIPPING_DATE:
                    value = order.Shipping_Date;
                    break;
                case FIELD_ID.STARTDATE:
                    value = order.Startdate;
                    break;
                case FIELD_ID.ENDDATE:
                    value = order.Enddate;
                    break;
                case FIELD_ID.PICTURE_1:
                    value = order.Picture_1;
                    break;
                case FIELD_ID.ORDERSTATUS:
                    value = order.OrderstatusText;
                    break;

            }
            return value;
        }

        /// <summary>
        /// Same FIELD_ID/IProadmin gate as the getter, then dispatches to the private setter.
        /// </summary>
        protected override void SetStringValue<T>(imos.Data.IimosData fields, T type, string newValue)
        {

            var fieldType = type as FIELD_ID?;
            if (fieldType is null || fields is not imos.Data.Model.Auftragsdaten.IProadmin)
                throw new NotSupportedException();

            SetStringValue((imos.Data.Model.Auftragsdaten.IProadmin)fields, fieldType.Value, newValue);
        }
        /// <summary>
        /// Writes one field of the record. Fields not listed are ignored. Nothing reaches the
        /// database here; SaveData or SaveAs persist the changes later.
        /// </summary>
        private void SetStringValue(imos.Data.Model.Auftragsdaten.IProadmin order, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.NAME:
                    order.Name = newValue;
                    break;
                case FIELD_ID.COMM:
                    order.Comm = newValue;
                    break;
                case FIELD_ID.ARTNO:
                    order.Articleno = newValue;
                    break;
                case FIELD_ID.CLIENT:
                    order.Client = newValue;
                    break;
                case FIELD_ID.PROGRAM:
                    order.Program = newValue;
                    break;
                case FIELD_ID.EMPLOYEE:
                    order.Employee = newValue;
                    break;
                case FIELD_ID.SHORTTEXT:
                    order.Text_Short = newValue;
                    break;
                case FIELD_ID.TEXT:
                    order.Text_Long = newValue;
                    break;
                case FIELD_ID.COLOUR1:
                    order.Colour1 = newValue;
                    break;
                case FIELD_ID.COLOUR2:
                    order.Colour2 = newValue;
                    break;
                case FIELD_ID.COLOUR3:
                    order.Colour3 = newValue;
                    break;
                case FIELD_ID.COLOUR4:
                    order.Colour4 = newValue;
                    break;
                case FIELD_ID.COLOUR5:
                    order.Colour5 = newValue;
                    break;
                case FIELD_ID.INFO1:
                    order.Info1 = newValue;
                    break;
                case FIELD_ID.INFO2:
                    order.Info2 = newValue;
                    break;
                case FIELD_ID.INFO3:
                    order.Info3 = newValue;
                    break;
                case FIELD_ID.INFO4:
                    order.Info4 = newValue;
                    break;
                case FIELD_ID.INFO5:
                    order.Info5 = newValue;
                    break;
                case FIELD_ID.INFO6:
                    order.Info6 = newValue;
                    break;
                case FIELD_ID.INFO7:
                    order.Info7 = newValue;
                    break;
                case FIELD_ID.INFO8:
                    order.Info8 = newValue;
                    break;
                case FIELD_ID.INFO9:
                    order.Info9 = newValue;
                    break;
                case FIELD_ID.INFO10:
                    order.Info10 = newValue;
                    break;
                case FIELD_ID.DATECREATE:
                    // Convert.ToDateTime parses with the current culture. It throws
                    // FormatException on unparsable text and yields DateTime.MinValue for null.
                    // The Verlauf text boxes that could call this are disabled.
                    order.Datecreate = Convert.ToDateTime(newValue);
                    break;
                case FIELD_ID.LCHANGE:
                    order.Lchange = Convert.ToDateTime(newValue);
                    break;
                case FIELD_ID.DELIVERY_DATE:
                    order.Delivery_Date = newValue;
                    break;
                case FIELD_ID.SHIPPING_DATE:
                    order.Shipping_Date = newValue;
                    break;
                case FIELD_ID.STARTDATE:
                    order.Startdate = newValue;
                    break;
                case FIELD_ID.ENDDATE:
                    order.Enddate = newValue;
                    break;
                case FIELD_ID.CONT_TYPE:
                    order.Contype = newValue;
                    break;
                case FIELD_ID.DESIGN:
                    order.Design = newValue;
                    break;
                case FIELD_ID.ORDERCONDITION:
                    // The record stores the condition's ID, not its name. For example, typing a
                    // name resolves it through GetIDFromName and stores that ID as text in
                    // Level_4.
                    order.Level_4 = GetIDFromName(newValue);
                    break;
                case FIELD_ID.PAYMENTCONDITION:
                    order.Level_5 = GetIDFromName(newValue);
                    break;
                case FIELD_ID.PICTURE_1:
                    // Stores only the file name after copying the file into the order's POSITION
                    // folder, then refreshes the images. Example: "C:\pics\front.jpg" is copied to
                    // "<order path><Name>\POSITION\front.jpg" and "front.jpg" is stored, which
                    // SetTheImages then finds through its bare-name branch.
                    order.Picture_1 = CheckOrderPicture(newValue);
                    SetTheImages();
                    break;
                case FIELD_ID.ORDERSTATUS:
                    order.OrderstatusText = newValue;
                    break;
                case FIELD_ID.GLOBAL_SPEC:
                    order.Global_Spec = newValue;
                    break;
                case FIELD_ID.DETAIL_SPEC:
                    order.Detail_Spec = newValue;
                    break;
            }
        }
       

        /// <summary>
        /// Copies the chosen picture into the current order's POSITION folder, creating the folder
        /// if needed, and returns just the file name. An empty input returns an empty string. With
        /// no order path configured, nothing is copied, but the bare file name is still returned.
        /// </summary>
        private string CheckOrderPicture(string newfile)
        {
            FileOpertaionHelper fo = new FileOpertaionHelper();
            string fileonly = string.Empty;
            if (!string.IsNullOrEmpty(newfile))
            {
                fileonly = Path.GetFileName(newfile);
                if (!string.IsNullOrEmpty(m_imorderpath))
                {
                    // This also updates the field, so later path joins in SetTheImages and the
                    // picture dialog get the separator.
                    if (!m_imorderpath.EndsWith("\\"))
                        m_imorderpath = m_imorderpath + "\\";
                    string posPath = m_imorderpath + Name + "\\POSITION";
                    if (!Directory.Exists(posPath))
                    {
                        Directory.CreateDirectory(posPath);
                    }
                    string targetPath = posPath + "\\" + fileonly;
                    fo.CopyTheFile(newfile, targetPath);
                }
            }
            return fileonly;
        }

        /// <summary>
        /// Same FIELD_ID/IProadmin gate as the other accessors.
        /// </summary>
        protected override void SetComboBoxValue<T>(imos.Data.IimosData fields, T type, imos.Data.Model.Basisdaten.DataListElement newValue)
        {

            var fieldType = type as FIELD_ID?;
            if (fieldType is null || fields is not imos.Data.Model.Auftragsdaten.IProadmin)
                throw new NotSupportedException();

            SetComboBoxValue((imos.Data.Model.Auftragsdaten.IProadmin)fields, fieldType.Value, newValue);
        }
        /// <summary>
        /// Stores the selected element's Key; a null selection clears the field to an empty string.
        /// The delivery and payment conditions convert the key through GetIDFromName,
        /// OUTPUTBATCHDEF goes to Level_6 and OWNER to Source. Fields not listed are ignored.
        /// </summary>
        private void SetComboBoxValue(imos.Data.Model.Auftragsdaten.IProadmin order, FIELD_ID type, imos.Data.Model.Basisdaten.DataListElement newValue)
        {
            string sValue = string.Empty;
            if (newValue == null)
                sValue = string.Empty;
            else
                sValue = newValue.Key;
            switch (type)
            {
                case FIELD_ID.ORDERCONDITION:
                    order.Level_4 = GetIDFromName(sValue);
                    break;
                case FIELD_ID.PAYMENTCONDITION:
                    order.Level_5 = GetIDFromName(sValue);
                    break;
                case FIELD_ID.COLOUR1:
                    order.Colour1 = sValue;
                    break;
                case FIELD_ID.COLOUR2:
                    order.Colour2 = sValue;
                    break;
                case FIELD_ID.COLOUR3:
                    order.Colour3 = sValue;
                    break;
                case FIELD_ID.COLOUR4:
                    order.Colour4 = sValue;
                    break;
                case FIELD_ID.COLOUR5:
                    order.Colour5 = sValue;
                    break;
                case FIELD_ID.INFO1:
                    order.Info1 = sValue;
                    break;
                case FIELD_ID.INFO2:
                    order.Info2 = sValue;
                    break;
                case FIELD_ID.INFO3:
                    order.Info3 = sValue;
                    break;
                case FIELD_ID.INFO4:
                    order.Info4 = sValue;
                    break;
                case FIELD_ID.INFO5:
                    order.Info5 = sValue;
                    break;
                case FIELD_ID.INFO6:
                    order.Info6 = sValue;
                    break;
                case FIELD_ID.INFO7:
                    order.Info7 = sValue;
                    break;
                case FIELD_ID.INFO8:
                    order.Info8 = sValue;
                    break;
                case FIELD_ID.INFO9:
                    order.Info9 = sValue;
                    break;
                case FIELD_ID.INFO10:
                    order.Info10 = sValue;
                    break;
                case FIELD_ID.OUTPUTBATCHDEF:
                    order.Level_6 = sValue;
                    break;
                case FIELD_ID.GLOBAL_SPEC:
                    order.Global_Spec = sValue;
                    break;
                case FIELD_ID.DETAIL_SPEC:
                    order.Detail_Spec = sValue;
                    break;
                case FIELD_ID.OWNER:
                    order.Source = sValue;
                    break;
            }
        }

        /// <summary>
        /// Same FIELD_ID/IProadmin gate; the result is handed to the combo box as its current
        /// value.
        /// </summary>
        protected override object GetComboBoxValue<T>(imos.Data.IimosData fields, T type)
        {

            var fieldType = type as FIELD_ID?;
            if (fieldType is null || fields is not imos.Data.Model.Auftragsdaten.IProadmin)
                throw new NotSupportedException();

            return GetComboBoxValue((imos.Data.Model.Auftragsdaten.IProadmin)fields, fieldType.Value);

        }
        /// <summary>
        /// Returns null for fields not listed. Delivery and payment conditions come back as names,
        /// resolved from the stored IDs in Level_4 and Level_5 through the shared one-entry cache.
        /// </summary>
        private object GetComboBoxValue(imos.Data.Model.Auftragsdaten.IProadmin order, FIELD_ID fieldType)
        {
            object value = null;
            switch (fieldType)
            {
                case FIELD_ID.ORDERCONDITION:
                    value = GetNameFromID(order.Level_4);
                    break;
                case FIELD_ID.PAYMENTCONDITION:
                    value = GetNameFromID(order.Level_5);
                    break;
                case FIELD_ID.DESIGN:
                    value = order.Design;
                    break;
                case FIELD_ID.CONT_TYPE:
                    value = order.Contype;
                    break;
                case FIELD_ID.COLOUR1:
                    value = order.Colour1;
                    break;
                case FIELD_ID.COLOUR2:
                    value = order.Colour2;
                    break;
                case FIELD_ID.COLOUR3:
                    value = order.Colour3;
                    break;
                case FIELD_ID.COLOUR4:
                    value = order.Colour4;
                    break;
                case FIELD_ID.COLOUR5:
                    value = order.Colour5;
                    break;
                case FIELD_ID.INFO1:
                    value = order.Info1;
                    break;
                case FIELD_ID.INFO2:
                    value = order.Info2;
                    break;
                case FIELD_ID.INFO3:
                    value = order.Info3;
                    break;
                case FIELD_ID.INFO4:
                    value = order.Info4;
                    break;
                case FIELD_ID.INFO5:
                    value = order.Info5;
                    break;
                case FIELD_ID.INFO6:
                    value = order.Info6;
                    break;
                case FIELD_ID.INFO7:
                    value = order.Info7;
                    break;
                case FIELD_ID.INFO8:
                    value = order.Info8;
                    break;
                case FIELD_ID.INFO9:
                    value = order.Info9;
                    break;
                case FIELD_ID.INFO10:
                    value = order.Info10;
                    break;
                case FIELD_ID.OUTPUTBATCHDEF:
                    value = order.Level_6;
                    break;
                case FIELD_ID.GLOBAL_SPEC:
                    value = order.Global_Spec;
                    break;
                case FIELD_ID.DETAIL_SPEC:
                    value = order.Detail_Spec;
                    break;
                case FIELD_ID.OWNER:
                    value = order.Source;
                    break;
            }
            return value;
        }

        /// <summary>
        /// liefert die Stringlänge für das Feld
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override int GetStringLength<T>(imos.Data.IimosData fields, T type)
        {

            // Same FIELD_ID/IProadmin gate; the length limits editor input and the selection-list
            // text.
            var fieldType = type as FIELD_ID?;
            if (fieldType is null || fields is not imos.Data.Model.Auftragsdaten.IProadmin)
                throw new NotSupportedException();

            return GetStringLength((imos.Data.Model.Auftragsdaten.IProadmin)fields, fieldType.Value);
        }
        /// <summary>
        /// Returns the database column size for the field. Several column names differ from the
        /// enum names: ARTNO uses ARTICLENO, SHORTTEXT uses TEXT_SHORT, CONT_TYPE uses CONTYPE,
        /// ORDERCONDITION uses LEVEL_4, PAYMENTCONDITION uses LEVEL_5 and OWNER uses SOURCE.
        /// </summary>
        private int GetStringLength(imos.Data.Model.Auftragsdaten.IProadmin order, FIELD_ID type)
        {
            int value;

            switch (type)
            {
                case FIELD_ID.NAME:
                    value = order.GetFieldInfo("NAME").ColumnSize;
                    break;
                case FIELD_ID.COMM:
                    value = order.GetFieldInfo("COMM").ColumnSize;
                    break;
                case FIELD_ID.ARTNO:
                    value = order.GetFieldInfo("ARTICLENO").ColumnSize;
                    break;
                case FIELD_ID.CLIENT:
                    value = order.GetFieldInfo("CLIENT").ColumnSize;
                    break;
                case FIELD_ID.PROGRAM:
                    value = order.GetFieldInfo("PROGRAM").ColumnSize;
                    break;
                case FIELD_ID.EMPLOYEE:
                    value = order.GetFieldInfo("EMPLOYEE").ColumnSize;
                    break;
                case FIELD_ID.SHORTTEXT:
                    value = order.GetFieldInfo("TEXT_SHORT").ColumnSize;
                    break;
                case FIELD_ID.TEXT:
                    value = order.GetFieldInfo("TEXT_LONG").ColumnSize;
                    break;
                case FIELD_ID.COLOUR1:
                    value = order.GetFieldInfo("COLOUR1").ColumnSize;
                    break;
                case FIELD_ID.COLOUR2:
                    value = order.GetFieldInfo("COLOUR2").ColumnSize;
                    break;
                case FIELD_ID.COLOUR3:
                    value = order.GetFieldInfo("COLOUR3").ColumnSize;
                    break;
                case FIELD_ID.COLOUR4:
                    value = order.GetFieldInfo("COLOUR4").ColumnSize;
                    break;
                case FIELD_ID.COLOUR5:
                    value = order.GetFieldInfo("COLOUR5").ColumnSize;
                    break;
                case FIELD_ID.INFO1:
                    value = order.GetFieldInfo("INFO1").ColumnSize;
                    break;
                case FIELD_ID.INFO2:
                    value = order.GetFieldInfo("INFO2").ColumnSize;
                    break;
                case FIELD_ID.INFO3:
                    value = order.GetFieldInfo("INFO3").ColumnSize;
                    break;
                case FIELD_ID.INFO4:
                    value = order.GetFieldInfo("INFO4").ColumnSize;
                    break;
                case FIELD_ID.INFO5:
                    value = order.GetFieldInfo("INFO5").ColumnSize;
                    break;
                case FIELD_ID.INFO6:
                    value = order.GetFieldInfo("INFO6").ColumnSize;
                    break;
                case FIELD_ID.INFO7:
                    value = order.GetFieldInfo("INFO7").ColumnSize;
                    break;
                case FIELD_ID.INFO8:
                    value = order.GetFieldInfo("INFO8").ColumnSize;
                    break;
                case FIELD_ID.INFO9:
                    value = order.GetFieldInfo("INFO9").ColumnSize;
                    break;
                case FIELD_ID.INFO10:
                    value = order.GetFieldInfo("INFO10").ColumnSize;
                    break;
                case FIELD_ID.DELIVERY_DATE:
                    value = order.GetFieldInfo("DELIVERY_DATE").ColumnSize;
                    break;
                case FIELD_ID.SHIPPING_DATE:
                    value = order.GetFieldInfo("SHIPPING_DATE").ColumnSize;
                    break;
                case FIELD_ID.STARTDATE:
                    value = order.GetFieldInfo("STARTDATE").ColumnSize;
                    break;
                case FIELD_ID.ENDDATE:
                    value = order.GetFieldInfo("ENDDATE").ColumnSize;
                    break;
                case FIELD_ID.CONT_TYPE:
                    value = order.GetFieldInfo("CONTYPE").ColumnSize;
                    break;
                case FIELD_ID.DESIGN:
                    value = order.GetFieldInfo("DESIGN").ColumnSize;
                    break;
                case FIELD_ID.ORDERCONDITION:
                    value = order.GetFieldInfo("LEVEL_4").ColumnSize;
                    break;
                case FIELD_ID.PAYMENTCONDITION:
                    value = order.GetFieldInfo("LEVEL_5").ColumnSize;
                    break;
                case FIELD_ID.PICTURE_1:
                    value = order.GetFieldInfo("PICTURE_1").ColumnSize;
                    break;
                case FIELD_ID.ORDERSTATUS:
                    value = order.GetFieldInfo("ORDERSTATUS").ColumnSize;
                    break;
                case FIELD_ID.DETAIL_SPEC:
                    value = order.GetFieldInfo("DETAIL_SPEC").ColumnSize;
                    break;
                case FIELD_ID.GLOBAL_SPEC:
                    value = order.GetFieldInfo("GLOBAL_SPEC").ColumnSize;
                    break;
                case FIELD_ID.OWNER:
                    value = order.GetFieldInfo("SOURCE").ColumnSize;
                    break;

                // DATECREATE, LCHANGE, CMS_PRODUCTION and OUTPUTBATCHDEF land here. A warning is
                // logged and 0 is returned.
                default:
                    imosLogging.Log(CoderE.imosReadWrite, SeverityE.Warning, $"{nameof(ProadminPropertyGridViewModel)}.{nameof(GetStringLength)}(IProadmin, FIELD_ID): type {type} not implemented, res == 0");
                    value = 0;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Resolves a condition ID to its name by reading the Condition table, with a one-entry
        /// cache. Example: the first call with "7" reads the row with ID 7 and caches ("7", its
        /// name), and a second call with "7" returns the cached name without a query. An empty ID
        /// that does not match the cache returns an empty name and leaves the cache as it is.
        /// </summary>
        private string GetNameFromID(string _checkID)
        {
            string _name = string.Empty;
            if (_checkID == merkLieferID)
                _name = merkLieferName;
            else if (!string.IsNullOrEmpty(_checkID))
            {
                // The cache is cleared before the read, so a thrown read leaves no half-updated
                // pair behind.
                merkLieferID = string.Empty;
                merkLieferName = string.Empty;
                //holen name zu ID
                imos.Data.WhereTemplate[] where = new imos.Data.WhereTemplate[]{
                    new imos.Data.WhereTemplate{
                        ID = "ID",
                        Value = _checkID,
                        condition = imos.Data.WhereCondition.OR
                    }
                };
                // A fresh Condition instance is used for each lookup. Its Name after Read is
                // returned whether or not a row matched.
                imos.Data.Model.Organizer.Condition liefBedTemp = new imos.Data.Model.Organizer.Condition(this._sqlConnect);
                liefBedTemp.Read(where);
                _name = liefBedTemp.Name;
                merkLieferName = liefBedTemp.Name;
                merkLieferID = _checkID;
            }

            return _name;
        }

        /// <summary>
        /// The reverse of GetNameFromID, using the same cache. A name equal to the cached name
        /// returns the cached ID with no query. Any other non-empty name is read from the Condition
        /// table, and its Id as text becomes the new cached pair. An empty name that does not match
        /// the cache returns an empty ID.
        /// </summary>
        private string GetIDFromName(string _checkName)
        {
            //holen der ID aus Name
            string _ID = string.Empty;
            if (_checkName == merkLieferName)
                _ID = merkLieferID;
            else if (!string.IsNullOrEmpty(_checkName))
            {
                imos.Data.WhereTemplate[] where = new imos.Data.WhereTemplate[]{
                    new imos.Data.WhereTemplate{
                        ID = "NAME",
                        Value = _checkName,
                        condition = imos.Data.WhereCondition.OR
                    }
                };
                imos.Data.Model.Organizer.Condition liefBedTemp = new imos.Data.Model.Organizer.Condition(this._sqlConnect);
                liefBedTemp.Read(where);
                _ID = liefBedTemp.Id.ToString();
                merkLieferName = _checkName;
                merkLieferID = _ID;
            }

            return _ID;
        }

        /// <summary>
        /// Same FIELD_ID/IProadmin gate; only CMS_PRODUCTION is handled past it.
        /// </summary>
        protected override void SetCheckBoxValue<T>(imos.Data.IimosData fields, T type, bool newValue)
        {

            var fieldType = type as FIELD_ID?;
            if (fieldType is null || fields is not imos.Data.Model.Auftragsdaten.IProadmin)
                throw new NotSupportedException();

            SetCheckBoxValue((imos.Data.Model.Auftragsdaten.IProadmin)fields, fieldType.Value, newValue);
        }
        /// <summary>
        /// The guard runs before the switch. Once PartsInProduction is true and the stored flag is
        /// 1, no checkbox can change it. The user sees a message, the production checkbox's
        /// IsChanged is reset, and the record is left as it was.
        /// </summary>
        private void SetCheckBoxValue(imos.Data.Model.Auftragsdaten.IProadmin order, FIELD_ID type, bool newValue)
        {
            if (PartsInProduction && order.CMS_Production == 1)
            {
                // Texts come from the translation table by number, with the German strings as
                // fallback when the number has no entry.
                string title = Translation.Translate(19024, "Kopfdaten");
                string message = Translation.Translate(19662, "Bauteile aus dem gewählten Auftrag sind bereits einem Betriebsauftrag zugewiesen, die Aktion kann nicht durchgeführt werden!");
                MessageBoxHelper messageBox = new MessageBoxHelper(title, message, MessageBoxImage.Exclamation, null);
                messageBox.ShowOKBox();

                if (_productionFM != null)
                    _productionFM.IsChanged = false;
                return;
            }

            switch (type)
            {
                case FIELD_ID.CMS_PRODUCTION:
                    // The boolean is stored as the integer 1 or 0.
                    order.CMS_Production = (newValue ? 1 : 0);
                    break;
            }
        }

        /// <summary>
        /// Same FIELD_ID/IProadmin gate for reading checkbox state.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(imos.Data.IimosData fields, T type)
        {

            var fieldType = type as FIELD_ID?;
            if (fieldType is null || fields is not imos.Data.Model.Auftragsdaten.IProadmin)
                throw new NotSupportedException();

            return GetCheckBoxValue((imos.Data.Model.Auftragsdaten.IProadmin)fields, fieldType.Value);
        }
        /// <summary>
        /// Any non-zero stored value counts as checked; other fields always read as false.
        /// </summary>
        private bool GetCheckBoxValue(imos.Data.Model.Auftragsdaten.IProadmin order, FIELD_ID type)
        {
            bool value = false;
            switch (type)
            {
                case FIELD_ID.CMS_PRODUCTION:
                    value = (order.CMS_Production != 0);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Same FIELD_ID/IProadmin gate; supplies the small icon shown beside each editor.
        /// </summary>
        protected override ImageSource? GetImage<T>(imos.Data.IimosData fields, T type)
        {

            var fieldType = type as FIELD_ID?;
            if (fieldType is null || fields is not imos.Data.Model.Auftragsdaten.IProadmin)
                throw new NotSupportedException();

            return GetImage((imos.Data.Model.Auftragsdaten.IProadmin)fields, fieldType.Value);
        }
        /// <summary>
        /// Every field listed gets the NO_IMAGE resource. CMS_PRODUCTION and PICTURE_1 are not
        /// listed, so they return null.
        /// </summary>
        private ImageSource? GetImage(imos.Data.Model.Auftragsdaten.IProadmin order, FIELD_ID type)
        {
            ImageSource? value = null;
            switch (type)
            {
                case FIELD_ID.NAME:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COMM:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ARTNO:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.CLIENT:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.PROGRAM:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.EMPLOYEE:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.SHORTTEXT:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.TEXT:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COLOUR1:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COLOUR2:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COLOUR3:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COLOUR4:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COLOUR5:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO1:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO2:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO3:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO4:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO5:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO6:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO7:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO8:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO9:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO10:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.DATECREATE:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.LCHANGE:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.DELIVERY_DATE:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.SHIPPING_DATE:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.STARTDATE:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ENDDATE:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ORDERCONDITION:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.PAYMENTCONDITION:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.DESIGN:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.CONT_TYPE:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ORDERSTATUS:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.OUTPUTBATCHDEF:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.GLOBAL_SPEC:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.DETAIL_SPEC:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.OWNER:
                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }
            return value;
        }

        #endregion
        #region PROPERTYGRIDVIEWMODEL ERSTELLEN DER GROUPS
        /// <summary>
        /// With no record loaded, the group comes back empty and unlabelled. Both combo boxes draw
        /// on FavoriteListType.DesignGlobalSpec and are stored in fields, so later code can reach
        /// them.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_DesignSpec()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            if (_auftrag != null)
            {
                group.Label = Translate(24212, "Designspezifikationen");
                _designSpec_allgemein = this.CreateFavoriteComboBox(24213, "Allgemeine Spezifikation", FIELD_ID.GLOBAL_SPEC, _auftrag, EnumShare.FavoriteListType.DesignGlobalSpec, true);
                // Editing is locked while an external order GUI is active; the state is fixed at
                // build time.
                if (ExternalOrderGUIActive)
                    _designSpec_allgemein.Enabled = false;
                else
                    _designSpec_allgemein.Enabled = true;
                group.Properties.Add(_designSpec_allgemein);

                _designSpec_detail = this.CreateFavoriteComboBox(24214, "Detailspezifikation", FIELD_ID.DETAIL_SPEC, _auftrag, EnumShare.FavoriteListType.DesignGlobalSpec, true);
                if (ExternalOrderGUIActive)
                    _designSpec_detail.Enabled = false;
                else
                    _designSpec_detail.Enabled = true;
                group.Properties.Add(_designSpec_detail);

                //add an empty property
                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }
        /// <summary>
        /// Builds the main order rows. The label depends on whether the record is a room. The owner
        /// list holds every user from the Users collection, with each user name as both Name and
        /// Key. The construction-rules and design rows are favourite combo boxes, the picture row
        /// opens a file dialog in the order folder, and the production checkbox appears only with
        /// ProductionFlag.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Order()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            if (_auftrag != null)
            {

                if (_auftrag.Type == (int)elementTypes.ROOM)
                    group.Label = Translate(19699, "Projektinformationen");
                else
                    group.Label = Translate(19147, "Auftraginformationen");

                group.Properties.Add(CreateTextBox(7134, "Kommission", FIELD_ID.COMM, _auftrag));//Kommssion
                group.Properties.Add(CreateTextBox(7129, "Bestellnummer", FIELD_ID.ARTNO, _auftrag));//Bestellnummer

                group.Properties.Add(CreateTextBox(7136, "Händler", FIELD_ID.CLIENT, _auftrag));//Haendler
                group.Properties.Add(CreateTextBox(7127, "Programm", FIELD_ID.PROGRAM, _auftrag));//Programm
                //Fallunterscheidung Besitzer oder Source
                //Es ist nicht NET-Konform, aber mit WPF lässt es sich nicht anders lösen
                int elementIndex = 0;
                ComboBoxPropertyViewModel cbMaster = null;
                ObservableCollection<DataListElement> theActiveUserCollection = new ObservableCollection<DataListElement>();
                // Each user becomes one list entry with Name and Key equal to the user name and
                // Index numbered from 0 in read order. SetComboBoxValue then stores that Key in
                // Source.
                foreach (Users inhalt in new UsersCollection(_sqlConnect).GetimosDataCollection())
                {
                    theActiveUserCollection.Add(new DataListElement() { Name = inhalt.ImosUser, Index = elementIndex, Key = inhalt.ImosUser });
                    elementIndex++;
                }
                cbMaster = this.CreateComboBox(19469, "Besitzer", FIELD_ID.OWNER, _auftrag, theActiveUserCollection);
                // Only a user rights value of 0, which is also the value when the setting is
                // absent, allows changing the owner.
                if (_GlobalUserRight == 0)
                {
                    cbMaster.Enabled = true;
                }
                else
                {
                    cbMaster.Enabled = false;
                }
                group.Properties.Add(cbMaster); //Source wird zu Besitzer

                group.Properties.Add(CreateTextBox(18008, "Bearbeiter", FIELD_ID.EMPLOYEE, _auftrag));//Bearbeiter

                Korp_VorCollection kpvCollection = new Korp_VorCollection(_sqlConnect);
                ObservableCollection<DataListElement> ContType = new ObservableCollection<DataListElement>(kpvCollection.GetNameList());
                ContType.Insert(0, new DataListElement() { Name = "", Key = "" });

                FavoriteComboBoxPropertyViewModel _comboCont = null;
                // The favourite button opens the external element manager through
                // comboBoxPropertyViewModel_OnButtonClick; PlanVersionIsActive hides it.
                _comboCont = this.CreateFavoriteEditableComboBox(7132, "Konstruktionsregeln", FIELD_ID.CONT_TYPE, _auftrag, FavoriteListType.Orders_Construction_Rules, true);
                if (PlanVersionIsActive)
                    _comboCont.ButtonVisibility = Visibility.Collapsed;
                else
                    _comboCont.ButtonVisibility = Visibility.Visible;
                group.Properties.Add(_comboCont);//Konstruktionsregeln

                DesignCollection designcollection = new DesignCollection(_sqlConnect);
                ObservableCollection<DataListElement> Design = new ObservableCollection<DataListElement>(designcollection.GetNameList());
                Design.Insert(0, new DataListElement() { Name = "", Key = "" });
                FavoriteComboBoxPropertyViewModel _comboDesign = null;
                _comboDesign = this.CreateFavoriteEditableComboBox(5566, "Sichtdatenprinzip", FIELD_ID.DESIGN, _auftrag, FavoriteListType.OrdersDesign_Principle, true);
                if (PlanVersionIsActive)
                    _comboDesign.ButtonVisibility = Visibility.Collapsed;
                else
                    _comboDesign.ButtonVisibility = Visibility.Visible;
                group.Properties.Add(_comboDesign);//Sichtdatenprinzip

                group.Properties.Add(CreateTextBox(18012, "Kurztext", FIELD_ID.SHORTTEXT, _auftrag));//Kurztext
                group.Properties.Add(CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.TEXT, this._auftrag));//Beschreibung

                this._tbfileOpen = this.CreateTextBoxWithOpenFiledialog(19728, "Vorschaubild", FIELD_ID.PICTURE_1, this._auftrag);
                // The dialog's start folder relies on m_imorderpath ending in a backslash; see
                // m_imorderpath.
                this._tbfileOpen.InitialDir = m_imorderpath + Name;
                group.Properties.Add(_tbfileOpen);//Vorschaubild
                // The checkbox is display-only (Enabled is false), so SetCheckBoxValue is reached
                // only through other paths. It is kept in _productionFM so that path can reset
                // IsChanged.
                if (ProductionFlag)
                {
                    _productionFM = this.CreateCheckBox(19637, "in Produktion", FIELD_ID.CMS_PRODUCTION, this._auftrag);
                    _productionFM.Enabled = false;
                    group.Properties.Add(_productionFM);//in Produktion
                }

                group.Properties.Add(CreateTextBox(24128, "Auftragsstatus", FIELD_ID.ORDERSTATUS, _auftrag));

                OutputBatchDefinitionCollection outputBatchDefinitionCollection = new OutputBatchDefinitionCollection(_sqlConnect);
                ObservableCollection<DataListElement> outputBatchDefinitions = new ObservableCollection<DataListElement>(outputBatchDefinitionCollection.GetNameList());
                outputBatchDefinitions.Insert(0, new DataListElement() { Name = "", Key = "" });

                //add an empty property
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }

        /// <summary>
        /// Füllt die GroupBox 'Farbinformationen'.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Farbinfo()
        {
            // Five colour rows labelled from the ini names _nameInfo1–5, not from translations.
            // With no record, only the translated group label is set and no rows are added.
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(7137, "Farbinformationen");
            if (_auftrag != null)
            {
                group.Properties.Add(CreateEditableComboBox(_nameInfo1, FIELD_ID.COLOUR1, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.FARB1));
                group.Properties.Add(CreateEditableComboBox(_nameInfo2, FIELD_ID.COLOUR2, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.FARB2));
                group.Properties.Add(CreateEditableComboBox(_nameInfo3, FIELD_ID.COLOUR3, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.FARB3));
                group.Properties.Add(CreateEditableComboBox(_nameInfo4, FIELD_ID.COLOUR4, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.FARB4));
                group.Properties.Add(CreateEditableComboBox(_nameInfo5, FIELD_ID.COLOUR5, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.FARB5));

                //add an empty property
                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        /// <summary>
        /// Items are loaded from the list file mapped to the field in _dic. A T that is not
        /// FIELD_ID gives a null type and an empty list.
        /// </summary>
        protected ComboBoxAndButtonPropertyViewModel CreateComboBoxAndButton<T>(int labelId, string defaultLabel, T fieldId, imos.Data.IimosData model)
        {
            FIELD_ID? type = fieldId as FIELD_ID?;
            ObservableCollection<DataListElement> partType = GetPartnamesList(type);
            return base.CreateComboBoxAndButton<T>(labelId, defaultLabel, fieldId, model, partType);
        }
        /// <summary>
        /// Reads the field's list file one line per entry, each with Key and Name equal to the line
        /// and Index -1. Blank lines become blank entries. No mapping, an empty path, or a file
        /// that does not exist gives an empty list. Example: a file with the lines "Oak" and
        /// "Beech" yields two entries.
        /// </summary>
        private ObservableCollection<DataListElement> GetPartnamesList(FIELD_ID? type)
        {
            ObservableCollection<DataListElement> fillinPartNames = new ObservableCollection<DataListElement>();
            if (type.HasValue && _dic.ContainsKey(type.Value) && !string.IsNullOrEmpty(_dic[type.Value]) && File.Exists(_dic[type.Value]))
            {
                string[] strArr = File.ReadAllLines(_dic[type.Value]);
                foreach (string strLine in strArr)
                {
                    DataListElement tempElement = new DataListElement() { Key = strLine, Name = strLine, Index = -1 };
                    fillinPartNames.Add(tempElement);
                }
            }
            return fillinPartNames;
        }
        /// <summary>
        /// Füllt die GroupBox 'Zusatzinformationen'.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Zusatzinformationen()
        {
            // INFO1–10 are labelled with _nameInfo6–15, which is the same offset as
            // fillFileDictionary's NAME_ORDERINFO reads. The PARTNAMES_TYPE members are passed
            // exactly as the enum names them.
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19148, "Zusatzinformationen");
            if (_auftrag != null)
            {
                
                group.Properties.Add(CreateEditableComboBox(_nameInfo6, FIELD_ID.INFO1, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO6));
                group.Properties.Add(CreateEditableComboBox(_nameInfo7, FIELD_ID.INFO2, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO7));
                group.Properties.Add(CreateEditableComboBox(_nameInfo8, FIELD_ID.INFO3, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO8));
                group.Properties.Add(CreateEditableComboBox(_nameInfo9, FIELD_ID.INFO4, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO9));
                group.Properties.Add(CreateEditableComboBox(_nameInfo10, FIELD_ID.INFO5, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INF10));

                group.Properties.Add(CreateEditableComboBox(_nameInfo11, FIELD_ID.INFO6, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INF11));
                group.Properties.Add(CreateEditableComboBox(_nameInfo12, FIELD_ID.INFO7, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INF12));
                group.Properties.Add(CreateEditableComboBox(_nameInfo13, FIELD_ID.INFO8, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INF13));
                group.Properties.Add(CreateEditableComboBox(_nameInfo14, FIELD_ID.INFO9, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INF14));
                group.Properties.Add(CreateEditableComboBox(_nameInfo15, FIELD_ID.INFO10, _auftrag, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INF15));

                //add an empty property
                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }
        /// <summary>
        /// Füllt die GroupBox 'Verlauf'.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Verlauf()
        {
            // Both date rows are built from lambdas that call the private accessors directly,
            // bypassing the generic gate. Both are disabled, so the Convert.ToDateTime setters are
            // not reached from the UI.
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19138, "Verlauf");
            if (_auftrag != null)
            {
                // Erstelldatum
                TextBoxPropertyViewModel _erstelldatum = GetTextBoxProperty(Translate(11102, "Erstellungsdatum")
                    , _auftrag, order => GetStringValue(order, FIELD_ID.DATECREATE), (order, newValue) => SetStringValue(order, FIELD_ID.DATECREATE, newValue));
                _erstelldatum.SetImage(_auftrag, order => GetImage(order, FIELD_ID.DATECREATE));
                _erstelldatum.Enabled = false;
                group.Properties.Add(_erstelldatum);

                // Letzte Änderung
                TextBoxPropertyViewModel _letzteAenderung = GetTextBoxProperty(Translate(7004, "Letzte Ändernug")
                    , _auftrag, order => GetStringValue(order, FIELD_ID.LCHANGE), (order, newValue) => SetStringValue(order, FIELD_ID.LCHANGE, newValue));
                _letzteAenderung.SetImage(_auftrag, order => GetImage(order, FIELD_ID.LCHANGE));
                _letzteAenderung.Enabled = false;
                group.Properties.Add(_letzteAenderung);
                //add an empty property
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }

        /// <summary>
        /// Füllt die GroupBox 'Termine'.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Termine()
        {
            // The four schedule dates are free-text boxes stored as strings, with no date parsing.
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19149, "Termine"); //Termine
            if (_auftrag != null)
            {
                group.Properties.Add(CreateTextBox(7142, "Verladedatum", FIELD_ID.SHIPPING_DATE, _auftrag));//Verladedatum
                group.Properties.Add(CreateTextBox(7141, "Lieferdatum", FIELD_ID.DELIVERY_DATE, _auftrag));//Lieferdatum
                group.Properties.Add(CreateTextBox(19150, "Produktionsstart", FIELD_ID.STARTDATE, _auftrag));//Produktionsstart
                group.Properties.Add(CreateTextBox(19151, "Produktionsende", FIELD_ID.ENDDATE, _auftrag));//Produktionsende
                //add an empty property
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }
        /// <summary>
        /// Füllt die GroupBox 'Liefer– und Zahlungsbedingungen'.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Bedingungen()
        {
            // Both rows store condition IDs in Level_4 and Level_5 but display names, converting
            // through GetNameFromID and GetIDFromName.
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19152, "Liefer- und Zahlungsbedingungen");
            if (_auftrag != null)
            {
                group.Properties.Add(this.CreateFavoriteEditableComboBox(19124, "Lieferbedingung", FIELD_ID.ORDERCONDITION, _auftrag, FavoriteListType.OrderSDeliveryTerms, true));//Lieferbedingung
                group.Properties.Add(this.CreateFavoriteEditableComboBox(19125, "Zahlungsbedingung", FIELD_ID.PAYMENTCONDITION, _auftrag, FavoriteListType.OrdersPaymentCondition, true));//Zahlungsbedingung
                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        #endregion

        #region PROPERTYGRIDVIEWMODEL SELECTIONLIST BUT OR FAVORITES BUT

        /// <summary>
        /// Handles two button kinds. A favourite combo opens the external element manager and
        /// adopts the chosen value when the call returns 1. A combo with a button opens a modal
        /// list editor for the field's list file and reloads the items afterwards. Any other sender
        /// is ignored.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            if (sender is FavoriteComboBoxPropertyViewModel)
            {
                FavoriteComboBoxPropertyViewModel comboBox = sender as FavoriteComboBoxPropertyViewModel;
                if(ServiceLocator.TryResolve(out IimosAPIInterface? foundImosAPIAutoCadInterface))
                {
                    // Only the concrete imosAPIAutoCadInterface implementation is used; any other
                    // registered implementation makes the click do nothing.
                    if (foundImosAPIAutoCadInterface is not imosAPIAutoCadInterface)
                        return;

                    string sFavorit=comboBox.Value;
                    // The current value goes in by ref and may come back changed. It is applied
                    // only when the call returns 1, so a cancelled dialog leaves the combo box
                    // untouched.
                    if (foundImosAPIAutoCadInterface.ShowElementManagerWithFavoriteItem(ref sFavorit, (int)comboBox.FavoriteType, this.UIDispatcher.WindowHandle) == 1)
                    {
                            comboBox.SetValueByString(sFavorit);
                    }
                }
            }
            else if (sender is ComboBoxAndButtonPropertyViewModel)
            {
                ComboBoxAndButtonPropertyViewModel comboBox = sender as ComboBoxAndButtonPropertyViewModel;
                if (comboBox != null)
                {
                    string field_Id = comboBox.FieldId;
                    if (!string.IsNullOrEmpty(field_Id))
                    {
                        // FieldId is parsed case-insensitively. A string that names no FIELD_ID
                        // member makes Enum.Parse throw, so FieldId values must match the enum
                        // member names.
                        FIELD_ID type = (FIELD_ID)Enum.Parse(typeof(FIELD_ID), field_Id, true);

                        // Only fields with a configured list file open the window; all others
                        // ignore the click.
                        if (_dic.ContainsKey(type) && !string.IsNullOrEmpty(_dic[type]))
                        {
                            string returnValue = string.Empty;

                            #region Fenster aufbauen
                            //1.Popup Fenster erstellen mit CheckboxListBox
                            var selectionList = new SelectionListWindow();
                            //übergabe des mainfesters (zentrierung)
                            IApplicationSettings? _settings = null;
                            if (ServiceLocator.TryResolve(out _settings))
                            {
                                // The MAIN_WINDOW setting is cast to Window to centre the dialog
                                // on it. A null value leaves the dialog without an owner.
                                object mainWindowHandle = _settings.GetSetting("MAIN_WINDOW");
                                if (mainWindowHandle != null)
                                    selectionList.Owner = (Window)mainWindowHandle;
                            }

                            //Infosetzen
                            //2 fill the window
                            SelectionListWindowViewModel selectionListWindowVM = new AutragListWindowViewModel(_dic[type]);
                            // Titles follow the same offset as the row labels: COLOUR1–5 show
                            // "Info 1–5" and INFO1–10 show "Info 6–15". They come from translation
                            // numbers, not from the ini names. Other fields keep the view model's
                            // default title.
                            switch (type)
                            {
                                case FIELD_ID.COLOUR1:
                                    selectionListWindowVM.WindowTitle = Translate(10052, "Info 1");
                                    break;
                                case FIELD_ID.COLOUR2:
                                    selectionListWindowVM.WindowTitle = Translate(10053, "Info 2");
                                    break;
                                case FIELD_ID.COLOUR3:
                                    selectionListWindowVM.WindowTitle = Translate(10054, "Info 3");
                                    break;
                                case FIELD_ID.COLOUR4:
                                    selectionListWindowVM.WindowTitle = Translate(10055, "Info 4");
                                    break;
                                case FIELD_ID.COLOUR5:
                                    selectionListWindowVM.WindowTitle = Translate(10056, "Info 5");
                                    break;
                                case FIELD_ID.INFO1:
                                    selectionListWindowVM.WindowTitle = Translate(10057, "Info 6");
                                    break;
                                case FIELD_ID.INFO2:
                                    selectionListWindowVM.WindowTitle = Translate(10058, "Info 7");
                                    break;
                                case FIELD_ID.INFO3:
                                    selectionListWindowVM.WindowTitle = Translate(10059, "Info 8");
                                    break;
                                case FIELD_ID.INFO4:
                                    selectionListWindowVM.WindowTitle = Translate(10070, "Info 9");
                                    break;
                                case FIELD_ID.INFO5:
                                    selectionListWindowVM.WindowTitle = Translate(10071, "Info 10");
                                    break;
                                case FIELD_ID.INFO6:
                                    selectionListWindowVM.WindowTitle = Translate(10111, "Info 11");
                                    break;
                                case FIELD_ID.INFO7:
                                    selectionListWindowVM.WindowTitle = Translate(10112, "Info 12");
                                    break;
                                case FIELD_ID.INFO8:
                                    selectionListWindowVM.WindowTitle = Translate(10113, "Info 13");
                                    break;
                                case FIELD_ID.INFO9:
                                    selectionListWindowVM.WindowTitle = Translate(10114, "Info 14");
                                    break;
                                case FIELD_ID.INFO10:
                                    selectionListWindowVM.WindowTitle = Translate(10115, "Info 15");
                                    break;

                            }

                            // _dic only ever holds COLOUR1–5 and INFO1–10, all of which
                            // GetStringLength maps to real columns, so this lookup does not reach
                            // its warning branch.
                            int maxLength = this.GetStringLength(_auftrag, type);
                            if (maxLength != -1)
                                selectionListWindowVM.SetSelectedItemTextMaxLength(maxLength);
                            selectionList.DataContext = selectionListWindowVM;

                            // ShowDialog blocks until the window closes; only then are the items
                            // reloaded.
                            selectionList.ShowDialog();
                            #endregion
                            //3 update comboBox itemsource
                            comboBox.Items = GetPartnamesList(type);
                        }
                    }

                }
            }
        }

        #endregion

        /// <summary>
        /// The shared key for every accessor, group builder and _dic entry. Member names are also
        /// parsed from the FieldId strings in the button handler, so renaming a member changes
        /// which strings are accepted there.
        /// </summary>
        public enum FIELD_ID
        {
            NAME,
            COMM,
            ARTNO,
            CLIENT,
            PROGRAM,
            EMPLOYEE,
            SHORTTEXT,
            TEXT,
            COLOUR1,
            COLOUR2,
            COLOUR3,
            COLOUR4,
            COLOUR5,
            INFO1,
            INFO2,
            INFO3,
            INFO4,
            INFO5,
            INFO6,
            INFO7,
            INFO8,
            INFO9,
            INFO10,
            DATECREATE,
            LCHANGE,
            DELIVERY_DATE,
            SHIPPING_DATE,
            STARTDATE,
            ENDDATE,
            ORDERCONDITION,
            PAYMENTCONDITION,
            DESIGN,
            CONT_TYPE,
            CMS_PRODUCTION,
            PICTURE_1,
            ORDERSTATUS,
            OUTPUTBATCHDEF,
            GLOBAL_SPEC,
            DETAIL_SPEC,
            OWNER
        }

    }
}
