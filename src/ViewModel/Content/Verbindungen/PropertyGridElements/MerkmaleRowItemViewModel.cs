/*
 * Backs one row of a grid that edits a connection extra attribute record: the row holds an
 * attribute picker fed by Hinzufugen and a value editor, ValueSnapin, whose kind depends on the
 * picked attribute's data type. Setting SelectedAttribute writes the attribute key into the
 * record, rebuilds the editor through ChangeValue, and raises OnSelectedAttribute carrying the
 * attribute that was selected before. The editor reads and writes the record through the
 * overridden Get and Set methods, which switch on a FIELD_ID (the same value handed to the Create
 * helper that built the editor) and convert bool, date and free-text translation values between
 * stored and shown form. Setters that mark the row changed also refresh BackgroundColor, and
 * Update or SaveAs write the record with Insert. The copy/paste and context-menu members let the
 * host grid add, remove, copy and paste rows, and a pasted attribute is carried in the copy
 * dictionary under ExtDataKey.
 */
#region Using
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;
#endregion
namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    /// <summary>
    /// Derived MerkmaleRowItemViewModel class holding the general settings for the elements of the MerkmaleDefinitionProperties control
    /// </summary>
    public class MerkmaleRowItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Nested Types
        /// <summary>
        /// Identifies the value field of the row
        /// </summary>
        private enum FIELD_ID
        {
            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             Boolean value.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_BOOL = 0,     // 0	BOOL	Boole'scher Wert

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             Reference to values defined within the favoriteitem.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_NUTVERERBUNG, // 1	NUTVERERBUNG	Referenz auf den entsprechenden Fn
                                                      // im Ordner Normen/Nutvererbung

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             Reference to values defined within the favoriteitem.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_KONTUR_Q,     // 2	KONTUR_Q	Referenz auf den entsprechenden
                                                      // Fn im Ordner Normen/Kontur

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             Reference to values defined within the favoriteitem.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_RENDER,       // 3	RENDER	Referenz auf den entsprechenden Fn im Ordner

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             One integer value.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_INT,          // 4	INT	einfacher integer Wert

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             One string value.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_STRING,       // 5	STRING	einfacher string Wert

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             List with value translations defined in connextraattrvaluetrans.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS,      // 6	VALUETRANSLATIONS	Liste mit den in
                                                                // connextraattrvaluetrans
                                                                // erfassten Werten/ Bezeichnungen

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             One double value.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_FLOAT,                  // 7	FLOAT	einfacher Fließkommawert

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             One float value with tolerance.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT,              // 8	VAR_FLOAT	Fließkommawert mit Toleranz

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             One integer value with tolerance.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_VAR_INT,                // 9	VAR_INT	integerWert mit Toleranz

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             One float value with unit conversion.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_FLOAT_MM2INCH2MM,       // 10	FLOAT_MM2INCH2MM	einfacher
                                                                // Fließkommawert mit Maßeinheiten Umrechnung

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             Float value with tolerance and unit conversion.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT_MM2INCH2MM,   // 11	VAR_FLOAT_MM2INCH2MM	Fließkommawert
                                                                // mit Toleranz und Maßeinheiten Umrechnung

            /// <summary>   For SL and BP connection Extra Attributes only.
            ///             Value type of the connextraattr.ConnValue column:
            ///             Reference to values defined within the favoriteitem.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_LINDIV,                         // 12	LINDIV	Referenz auf den
                                                                        // entsprechenden Fn im Ordner Normen/Durchsuchung

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             Reference to dwg files.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_DWG,                            // 13	DWG	Referenz auf DWG(Datei

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             DateTime value.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_DATETIME,                       // 14   DATETIME    DateTime value

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             List with freetext defined in connextraattrvaluetrans.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS_FREETEXT,     // 15   VALUETRANSLATIONS_FREETEXT  List with
                                                                        // freetext defined in connextraattrvaluetrans

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             Reference to values defined within the Dimensioning favoriteitem.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_DIMENSIONING,                   // 16   DIMENSIONING    Referenz auf den entsprechenden
                                                                        // Fn im Ordner Normen/Dimensionierung

            /// <summary>   Value type of the connextraattr.ConnValue column:
            ///             Reference to values defined within the Labelling favoriteitem.
            /// </summary>
            CONNEXTRAATTR_DATATYPE_ENUM_LABELLING,                      // 17   LABELLING   Referenz auf den entsprechenden Fn
                                                                        // im Ordner Normen/Beschriftung
        }

        /// <summary>
        /// Pair of displayed text and stored value of a free text value translation
        /// </summary>
        private struct EditableStringComboBoxKeyValueTranslation
        {
            /// <summary>
            /// Label shown in the editable combo box for one free-text translation. ChangeValue
            /// fills it from Translate with the translation's message number and stored value, and
            /// SetStringValue compares typed text against it to find the value to store.
            /// </summary>
            public string MsgText { get; set; }
            /// <summary>
            /// Stored value that belongs to the label above. SetStringValue writes it into
            /// Connvalue when its label is chosen, and GetStringValue looks it up to show the
            /// matching label again, so both sides of the pair must stay together in one entry.
            /// </summary>
            public string ConnValue { get; set; }
        }
        #endregion
        #region enein Members
        /// <summary>
        /// Label/value pairs for the attribute currently selected, built only in the
        /// VALUETRANSLATIONS_FREETEXT branch of ChangeValue. It stays null until that data type is
        /// first chosen; after that the same List instance is cleared and refilled. GetStringValue
        /// and SetStringValue treat a null list as having no pairs and pass text through unchanged.
        /// </summary>
        private List<EditableStringComboBoxKeyValueTranslation> _editableStringComboBoxKeyValueTranslations = null;
        /// <summary>
        /// Data list service resolved from the ServiceLocator in the constructor. ChangeValue asks
        /// it for the BOOL list that feeds the bool combo box, so it has to be available before an
        /// attribute of bool type is selected.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// The single record this row edits. The constructor stores it, SelectedAttribute writes
        /// its Attribute, and the Set methods, Update and SaveAs write its Connvalue or Name and
        /// save it through Insert.
        /// </summary>
        private ConnExtra _connExtra;
        /// <summary>
        /// Folder read from the BESCHLAGDWG environment setting, normalised in the constructor to
        /// end in a backslash when not empty. ChangeValue hands it to the DWG file dialog editor as
        /// its start folder; it stays null when the API service cannot be resolved.
        /// </summary>
        private string _str_IvisPath;
        /// <summary>
        /// While true, picking an attribute does not set DataChanged or refresh the background. It
        /// is only read in the SelectedAttribute setter and is set from outside through the Loading
        /// property.
        /// </summary>
        private bool _loading = false;
        #endregion
        #region Constructors
        /// <summary>
        /// Raised by the SelectedAttribute setter after the new value editor has been built. The
        /// MerkmaleEventArgs describe the attribute selected before the change; when there was
        /// none, its name, key and index fields are left at their defaults.
        /// </summary>
        public event EventHandler OnSelectedAttribute;
        /// <summary>
        /// Favourite combo box editors are kept in their own fields, unlike the text, numeric, bool
        /// and date editors, so that Deinitialize can Dispose them. Each field is assigned only in
        /// the matching branch of ChangeValue and is also what ValueSnapin points to while that
        /// data type is active.
        /// </summary>
        private GridFavoriteEditableComboBoxPropertyViewModel _nutverenbung;
        private GridFavoriteEditableComboBoxPropertyViewModel _dimensioning;
        private GridFavoriteEditableComboBoxPropertyViewModel _labelling;
        private GridFavoriteEditableComboBoxPropertyViewModel _render;
        private GridFavoriteEditableComboBoxPropertyViewModel _querschnittsgeometrien;
        /// <summary>
        /// The LINDIV data type uses the variant favourite combo box with the LineDivision
        /// favourite list; it is disposed in Deinitialize like the other favourite editors.
        /// </summary>
        private GridFavoriteVarEditableComboBoxPropertyViewModel _linieTeilung;
        /// <summary>
        /// File dialog editor for the DWG data type. ChangeValue sets its start folder to
        /// _str_IvisPath, turns on MakePathRelative and hides the .dwg extension before making it
        /// the value editor.
        /// </summary>
        private GridTextBoxWithOpenFiledialogPropertyViewModel _geometrie;

        /// <summary>   Constructor. </summary>
        /// <param name="connExtra">  The connection extra attribute shown in this row.</param>
        public MerkmaleRowItemViewModel(ConnExtra connExtra)
        {
            // The API service is optional: if TryResolve finds none, iapi stays null, the setting
            // is not read, and _str_IvisPath keeps its default of null.
            IimosAPIInterface iapi = null;
            ServiceLocator.TryResolve(out iapi);
            if (iapi != null)
            {
                // Reads the BESCHLAGDWG environment setting through the API into _str_IvisPath;
                // the value is used as returned, apart from the trailing backslash added below.
                iapi.GetImosEnvSetting("BESCHLAGDWG", out _str_IvisPath);
            }

            // Ensures the folder ends with one backslash, so a value like C:\Data becomes C:\Data\
            // and one already ending in a backslash is kept as it is. A null or empty path is left
            // alone and no backslash is added.
            if (!string.IsNullOrEmpty(_str_IvisPath) && !_str_IvisPath.EndsWith("\\"))
            {
                _str_IvisPath += "\\";
            }
            // Must be resolved before any attribute is selected, because the BOOL branch of
            // ChangeValue reads the BOOL list from this service.
            ServiceLocator.TryResolve(out _dataList);
            // The record is stored before anything else can call ChangeValue, since every Create
            // helper in ChangeValue receives _connExtra.
            _connExtra = connExtra;
            // Hinzufugen starts as an empty collection; nothing in this class adds to it.
            // SetCopyPasteValue searches it for a pasted attribute, so a row whose list is never
            // filled cannot take over a pasted attribute.
            Hinzufugen = new ObservableCollection<DataListElement>();
            // FillPropertyGrid has an empty body in this class, so the row has no value editor
            // until SelectedAttribute is set and ChangeValue creates one.
            FillPropertyGrid(Name);
            
        }

        #endregion

        #region Bi-directional dependent methods and properties

        /// <summary>
        /// Reads a stored bool text by its first character only: '0', 'N' or 'n' give 0; '1', 'J',
        /// 'j', 'Y' or 'y' give 1; any other first character, null or an empty string give null.
        /// For example "Ja" gives 1, "Nein" gives 0 and "true" gives null. GetComboBoxValue turns
        /// that null into 0.
        /// </summary>
        public static int? ConvertBoolAttributeValue(string value)
        {
            int? res = null;
            if ((!string.IsNullOrEmpty(value)))
            {
                // Only value[0] decides, so the rest of the text is never checked: "nope" gives 0
                // and "yes" gives 1, while " 1" with a leading space gives null.
                switch (value[0])
                {
                    case '0':
                    case 'N':
                    case 'n':
                        res = 0;
                        break;
                    case '1':
                    case 'J':
                    case 'Y':
                    case 'j':
                    case 'y':
                        res = 1;
                        break;
                }
            }
            return res;
        }

        /// <summary>
        /// Turns a bool combo box index back into stored text: 0 gives "Nein" and any other number
        /// gives "Ja". Both words start with a letter the string overload reads back, N as 0 and J
        /// as 1, so a value written here survives a round trip.
        /// </summary>
        public static string ConvertBoolAttributeValue(int value)
        {
            return value == 0 ? "Nein" : "Ja";
        }

        /// <summary>
        /// Parses day-first dates in the invariant culture with a four- or two-digit year, followed
        /// by hours, minutes and seconds, by hours and minutes, or by nothing. Spaces before, after
        /// and inside the text are allowed. On success the result goes into parsedDtValue and true
        /// is returned; on failure it returns false and parsedDtValue stays null.
        /// </summary>
        public static bool ConvertDateTimeAttributeValue(string value, out DateTime? parsedDtValue)
        {
            parsedDtValue = null;

            // Six accepted patterns: four-digit and two-digit years, each with full time, with
            // hours and minutes, or date only. TryParseExact needs the whole text to match one of
            // them, so year-first or slash-separated text fails.
            var formats = new string[] { "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "dd.MM.yyyy", "dd.MM.yy HH:mm:ss", "dd.MM.yy HH:mm", "dd.MM.yy" };
            var res = DateTime.TryParseExact(value, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.NoCurrentDateDefault, out DateTime dt);
            // dt is copied out only when parsing succeeded, so callers never receive the DateTime
            // default on failure.
            if (res)
            {
                parsedDtValue = dt;
            }
            return res;
        }

        /// <summary>
        /// Writes a date in the fixed dd.MM.yyyy HH:mm:ss pattern with the invariant culture, which
        /// is the first pattern the parser above accepts, so stored values read back unchanged. A
        /// null date gives an empty string.
        /// </summary>
        public static string ConvertDateTimeAttributeValue(DateTime? dtValue)
        {
            var res = string.Empty;
            if (!dtValue.HasValue)
            {
                return res;
            }

            return dtValue.Value.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Plain wrapper around _loading; while it is true the SelectedAttribute setter skips
        /// marking the row changed.
        /// </summary>
        public bool Loading { get => _loading; set => _loading = value; }

        #endregion

        /// <summary>
        /// Releases the editors this row created: each favourite or file-dialog editor that exists
        /// is disposed and its field cleared, so a second call finds nulls and does nothing more.
        /// Editors created without a field, such as text, numeric, bool or date editors, are not
        /// disposed here. The base cleanup runs last.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_nutverenbung != null)
            {
                _nutverenbung.Dispose();
                _nutverenbung = null;
            }
            if (_dimensioning != null)
            {
                _dimensioning.Dispose();
                _dimensioning = null;
            }
            if (_labelling != null)
            {
                _labelling.Dispose();
                _labelling = null;
            }
            if (_render != null)
            {
                _render.Dispose();
                _render = null;
            }
            if (_querschnittsgeometrien != null)
            {
                _querschnittsgeometrien.Dispose();
                _querschnittsgeometrien = null;
            }            
            if (_linieTeilung != null)
            {
                _linieTeilung.Dispose();
                _linieTeilung = null;
            }
            if (_geometrie != null)
            {
                _geometrie.Dispose();
                _geometrie = null;
            }            
            // Base cleanup runs after the row's own editors are released.
            base.Deinitialize();
        }

        /// <summary>
        /// Builds the value editor for data type p, the Index of the selected attribute, cast to
        /// CONNEXTRAATTR_DATATYPE_ENUM. Each branch passes the matching FIELD_ID and the record to
        /// a Create helper and assigns the result to ValueSnapin, which raises a change
        /// notification. A value with no matching case leaves ValueSnapin as it was. A second
        /// switch then gives the editor a unique id built from its data type.
        /// </summary>
        private void ChangeValue(int p)
        {
            CONNEXTRAATTR_DATATYPE_ENUM type = (CONNEXTRAATTR_DATATYPE_ENUM)p;
            switch (type)
            {
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_STRING:
                    // Free text uses a plain text box; GetStringValue and SetStringValue pass its
                    // text through unchanged.
                    ValueSnapin = CreateGridTextBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_STRING, _connExtra);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_BOOL:
                    // Bool values use the fixed BOOL list from the data list service.
                    // SetComboBoxValue stores the chosen item's Index as "Nein" or "Ja", and
                    // GetComboBoxValue reads them back as 0 or 1.
                    var dListTmp = _dataList.GetList(IMOSDATALIST_TYPE.BOOL);
                    ValueSnapin = CreateGridComboBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_BOOL, _connExtra, dListTmp);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_INT:
                    // Integer values use the numeric text box in integer mode. The null check
                    // guards the casts, and the shared separator items from MerkmaleHelper are set
                    // the same way as for the float types.
                    ValueSnapin = CreateGridNumTextBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_INT, _connExtra);
                    if (ValueSnapin != null)
                    {
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).IsInteger = true;
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                    }
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT:
                    // Plain float values use the numeric text box without a conversion type and
                    // with the shared separator items.
                    ValueSnapin = CreateGridNumTextBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT, _connExtra);
                    if (ValueSnapin != null)
                    {
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                    }
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS:
                    // Reads the value translations of the selected attribute key through the SQL
                    // connection and turns them into list items with convertList. This relies on
                    // _selectedAttribute being set, which the SelectedAttribute setter does before
                    // it calls ChangeValue.
                    var valueTranslationCollection = new ConnExtraAttrValueTransCollection(_sqlConnect);
                    var valueTranslationList = convertList(valueTranslationCollection.GetimosDataCollection(_selectedAttribute.Key));
                    ValueSnapin = CreateGridComboBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS, _connExtra, valueTranslationList);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT_MM2INCH2MM:
                    // The mm/inch variant passes the LINEAR conversion type to the numeric text
                    // box; the plain FLOAT branch above passes none.
                    ValueSnapin = CreateGridNumTextBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT_MM2INCH2MM, _connExtra, NumBasePropertyViewModel.CONV_TYPE.LINEAR);
                    if (ValueSnapin != null)
                    {
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                    }
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_DATETIME:
                    // Date and time are both enabled in the picker; GetDateTimeValue and
                    // SetDateTimeValue convert between the picker value and the stored text.
                    ValueSnapin = CreateGridDateTimePicker(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_DATETIME, _connExtra, DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT_MM2INCH2MM:
                    // Values with tolerance use the variant numeric text box in the MERKMALE
                    // calculation context; this mm/inch variant also passes LINEAR. Settings are
                    // applied only when the helper returns an editor, and the result is assigned
                    // to ValueSnapin either way.
                    var numVarTextBoxPropertyViewModelVarFloatMm2inch2Mm = CreateGridNumVarTextBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT_MM2INCH2MM, _connExtra, NumBasePropertyViewModel.CONV_TYPE.LINEAR);
                    if (numVarTextBoxPropertyViewModelVarFloatMm2inch2Mm != null)
                    {
                        numVarTextBoxPropertyViewModelVarFloatMm2inch2Mm.CalculationContextType = WPFFramework.Services.CalculationContextType.MERKMALE;
                        numVarTextBoxPropertyViewModelVarFloatMm2inch2Mm.SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                    }
                    ValueSnapin = numVarTextBoxPropertyViewModelVarFloatMm2inch2Mm;
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VAR_INT:
                    // Integer with tolerance: same variant text box and MERKMALE context as the
                    // float variants, without a conversion type.
                    var numVarTextBoxPropertyViewModelVarInt = CreateGridNumVarTextBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VAR_INT, _connExtra);
                    if (numVarTextBoxPropertyViewModelVarInt != null)
                    {
                        numVarTextBoxPropertyViewModelVarInt.CalculationContextType = WPFFramework.Services.CalculationContextType.MERKMALE;
                        numVarTextBoxPropertyViewModelVarInt.SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                    }
                    ValueSnapin = numVarTextBoxPropertyViewModelVarInt;
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT:
                    // Float with tolerance: variant text box in the MERKMALE context with the
                    // shared separators and no conversion type.
                    var numVarTextBoxPropertyViewModelVarFloat = CreateGridNumVarTextBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT, _connExtra);
                    if (numVarTextBoxPropertyViewModelVarFloat != null)
                    {
                        numVarTextBoxPropertyViewModelVarFloat.CalculationContextType = WPFFramework.Services.CalculationContextType.MERKMALE;
                        numVarTextBoxPropertyViewModelVarFloat.SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                    }
                    ValueSnapin = numVarTextBoxPropertyViewModelVarFloat;
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_RENDER:
                    // Each favourite editor is stored in its field first, so Deinitialize can
                    // dispose it, and the same object then becomes ValueSnapin. This branch uses
                    // the Rendering favourite list.
                    _render = CreateGridFavoriteEditableComboBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_RENDER, _connExtra, EnumShare.FavoriteListType.Rendering);
                    ValueSnapin = _render;
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LINDIV:
                    // LINDIV uses the variant favourite combo box with the LineDivision favourite
                    // list.
                    _linieTeilung = CreateGridFavoriteVarEditableComboBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_LINDIV, _connExtra, EnumShare.FavoriteListType.LineDivision);
                    ValueSnapin = _linieTeilung;
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_KONTUR_Q:
                    // KONTUR_Q uses the favourite combo box with the Contour favourite list.
                    _querschnittsgeometrien = CreateGridFavoriteEditableComboBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_KONTUR_Q, _connExtra, EnumShare.FavoriteListType.Contour);
                    ValueSnapin = _querschnittsgeometrien;
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_DWG:
                    // The DWG file dialog starts in the folder from BESCHLAGDWG, has
                    // MakePathRelative turned on and hides the .dwg extension; these settings are
                    // applied to the editor before it becomes ValueSnapin.
                    _geometrie = CreateGridTextBoxWithOpenFiledialog(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_DWG, _connExtra);
                    _geometrie.InitialDir = _str_IvisPath;
                    _geometrie.MakePathRelative = true;
                    _geometrie.ExtensionToBeHidden = ".dwg";
                    ValueSnapin = _geometrie;
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_NUTVERERBUNG:
                    // NUTVERERBUNG uses the favourite combo box with the RabbetInheritance
                    // favourite list.
                    _nutverenbung = CreateGridFavoriteEditableComboBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_NUTVERERBUNG, _connExtra, EnumShare.FavoriteListType.RabbetInheritance);
                    ValueSnapin = _nutverenbung;
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS_FREETEXT:
                    // Loads the translations for the selected attribute key and keeps them as
                    // label/value pairs. The pair list is created the first time and afterwards
                    // cleared and refilled, so the same List instance serves every later selection
                    // of this data type.
                    var valueTranslationCollectionForeignLanguage = new ConnExtraAttrValueTransCollection(_sqlConnect);
                    var valueTranslationListForeignLanguageItems = valueTranslationCollectionForeignLanguage.GetimosDataCollection(_selectedAttribute.Key);
                    if (_editableStringComboBoxKeyValueTranslations == null)
                    {
                        // Each pair holds the label from Translate, called with the message number
                        // and the stored value, and the stored Connvalue itself.
                        _editableStringComboBoxKeyValueTranslations = new List<EditableStringComboBoxKeyValueTranslation>(valueTranslationListForeignLanguageItems.Select((item) => new EditableStringComboBoxKeyValueTranslation() { MsgText = Translate(item.Msgnum, item.Connvalue), ConnValue = item.Connvalue }));
                    }
                    else
                    {
                        _editableStringComboBoxKeyValueTranslations.Clear();
                        _editableStringComboBoxKeyValueTranslations.AddRange(valueTranslationListForeignLanguageItems.Select((item) => new EditableStringComboBoxKeyValueTranslation() { MsgText = Translate(item.Msgnum, item.Connvalue), ConnValue = item.Connvalue }));
                    }
                    // Only the labels are handed to the editable combo box; the stored values stay
                    // in the pair list. GetStringValue and SetStringValue map between the two, and
                    // text typed by the user that matches no label is stored as typed.
                    ValueSnapin = CreateGridEditableStringComboBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS_FREETEXT, _connExtra, _editableStringComboBoxKeyValueTranslations.Select((item) => item.MsgText));
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_AUTODRAWDIM:
                    // The AUTODRAWDIM data type is edited through the DIMENSIONING field id with
                    // the ConnectionDimensioning favourite list.
                    _dimensioning = CreateGridFavoriteEditableComboBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_DIMENSIONING, _connExtra, EnumShare.FavoriteListType.ConnectionDimensioning);
                    ValueSnapin = _dimensioning;
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LABELLING:
                    // LABELLING uses the favourite combo box with the ConnectionLabelling
                    // favourite list.
                    _labelling = CreateGridFavoriteEditableComboBox(FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_LABELLING, _connExtra, EnumShare.FavoriteListType.ConnectionLabelling);
                    ValueSnapin = _labelling;
                    break;
            }

            // No id is set when ValueSnapin is null after the first switch, which happens when no
            // case matched and no editor existed yet, or when a Create helper returned null.
            if (ValueSnapin != null)
            {
                // Text-like and numeric types all receive the same fixed id string; every other
                // type receives an id that contains its numeric value.
                switch (type)
                {
                    case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_STRING:
                    case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_INT:
                    case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT:
                    case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT_MM2INCH2MM:
                    case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT_MM2INCH2MM:
                    case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VAR_INT:
                    case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT:
                    case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS_FREETEXT:
                        ValueSnapin.SetUniqueIdString(nameof(MerkmaleRowItemViewModel), "Control", "Type[0,2,3,5,7,8,9,16]");
                        break;
                    default:
                        // The id embeds the raw number p, so for example p = 13 gives "Type[13]"
                        // and p = 6 gives "Type[6]".
                        ValueSnapin.SetUniqueIdString(nameof(MerkmaleRowItemViewModel), "Control", $"Type[{p}]");
                        break;
                }
            }
        }

        /// <summary>
        /// Turns value translations into combo box items: Key is the stored Connvalue and Name is
        /// Translate called with the message number and the attribute. Items keep the order of the
        /// input, and an empty input gives an empty collection.
        /// </summary>
        private ObservableCollection<DataListElement> convertList(IEnumerable<IConnExtraAttrValueTrans> list)
        {
            var res = new ObservableCollection<DataListElement>();
            foreach (var item in list)
            {
                res.Add(new DataListElement { Key = item.Connvalue, Name = Translate(item.Msgnum, item.Attribute) });
            }
            return res;
        }

        /// <summary>
        /// Attribute choices for the picker. Assigning a new collection raises a change
        /// notification; adding items to the existing collection does not go through this setter.
        /// </summary>
        public ObservableCollection<DataListElement> Hinzufugen
        {
            get
            {
                return _hinzufugen;
            }

            set
            {
                _hinzufugen = value;
                OnPropertyChanged(() => Hinzufugen);
            }
        }
        private ObservableCollection<DataListElement> _hinzufugen;

        /// <summary>
        /// Current selected item
        /// </summary>
        public DataListElement SelectedAttribute
        {
            get
            {
                return _selectedAttribute;
            }

            // Args are filled from the old selection before it is replaced, so OnSelectedAttribute
            // reports the previous attribute. A null value is ignored entirely: selection, record
            // and editor stay as they are and no event is raised.
            set
            {
                var arg = new MerkmaleEventArgs();
                if (_selectedAttribute != null)
                {
                    arg.AttributeName = _selectedAttribute.Name;
                    arg.AttributeKey = _selectedAttribute.Key;
                    arg.AttributeIndex = _selectedAttribute.Index;
                }
                if (value != null)
                {
                    _selectedAttribute = value;
                    // Outside loading, a user pick marks the row changed and refreshes its
                    // background so it shows light yellow.
                    if (!_loading)
                    {
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                    }
                    // The record carries the new attribute key before ChangeValue builds the
                    // editor for it.
                    _connExtra.Attribute = _selectedAttribute.Key;
                    // The picked item's Index doubles as the data type value for ChangeValue, so
                    // the items in Hinzufugen must carry data type numbers in Index.
                    ChangeValue(_selectedAttribute.Index);
                    // Raised after the new editor exists; arg still describes the previously
                    // selected attribute.
                    OnSelectedAttribute(this, arg);
                    OnPropertyChanged(() => SelectedAttribute);
                }
                arg = null;
            }
        }
        private DataListElement _selectedAttribute = null;

        /// <summary>
        /// The Value of the item
        /// </summary>
        public BasePropertyViewModel ValueSnapin
        {
            get
            {
                return _value;
            }

            // Replacing the editor raises a change notification; the previous editor is not
            // disposed in this setter.
            set
            {
                _value = value;
                OnPropertyChanged(() => ValueSnapin);
            }
        }
        private BasePropertyViewModel _value;
       
        /// <summary>
        /// Light yellow while DataChanged is true and transparent otherwise. The setters that mark
        /// the row changed raise a notification for this property so bindings pick up the new
        /// brush.
        /// </summary>
        public override System.Windows.Media.Brush BackgroundColor
        {
            get
            {
                return DataChanged ? _backgroundColorChanged : _backgroundColorTransparent;
            }
        }
        #region abstract Methods
        /// <summary>
        /// Empty body: the value editor is built by ChangeValue when an attribute is selected, not
        /// here.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            
        }

        /// <summary>
        /// The row has no main database item; any call throws NotSupportedException.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Supplies the combo box selection from the record. type must be a FIELD_ID and fields an
        /// IConnExtra, otherwise NotSupportedException is thrown. Reference and translation types
        /// return Connvalue as it is; BOOL returns 0 or 1. Field ids without a case return an empty
        /// string.
        /// </summary>
        protected override Object GetComboBoxValue<T>(IimosData fields, T type)
        {
            Object object_value = string.Empty;
            // Using as with a nullable type works for a generic T: the result is null unless T
            // boxes to FIELD_ID, which is what the check below relies on.
            var field_id = type as FIELD_ID?;
            if (field_id.HasValue == false || (fields is IConnExtra) == false)
            {
                throw new NotSupportedException();
            }
            else
            {
                var connExtra = (IConnExtra)fields;

                switch (field_id)
                {
                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_NUTVERERBUNG:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_KONTUR_Q:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_RENDER:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_LINDIV:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_BOOL:
                        // Unrecognised or empty bool text becomes 0 through ?? 0; for example "Ja"
                        // gives 1, "Nein" gives 0 and an empty value gives 0.
                        object_value = ConvertBoolAttributeValue(connExtra.Connvalue) ?? 0;
                        break;
                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_DIMENSIONING:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_LABELLING:
                        object_value = connExtra.Connvalue;
                        break;
                }
                return object_value;
            }
        }

        /// <summary>
        /// Text shown by text-like editors. Numeric, string, LINDIV and DWG field ids return
        /// Connvalue unchanged; VALUETRANSLATIONS_FREETEXT maps the stored value to its label.
        /// Other field ids return an empty string, and a wrong type or record throws
        /// NotSupportedException.
        /// </summary>
        protected override String GetStringValue<T>(IimosData fields, T type)
        {
            String object_value = string.Empty;
            FIELD_ID? field_id = type as FIELD_ID?;
            if (field_id.HasValue == false || (fields is IConnExtra) == false)
            {
                throw new NotSupportedException();
            }
            else
            {
                var connExtra = (IConnExtra)fields;

                switch (field_id)
                {
                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_INT:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VAR_INT:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT_MM2INCH2MM:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT_MM2INCH2MM:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_STRING:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_LINDIV:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_DWG:
                        object_value = connExtra.Connvalue;
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS_FREETEXT:
                        // Any stops at the first pair whose ConnValue equals the stored value and,
                        // as a side effect inside the lambda, copies that pair's MsgText into
                        // object_value. With no pair list or no match the raw stored value is
                        // shown. For example, with a pair ("Oben", "1"), stored "1" shows "Oben"
                        // while stored "7" shows "7".
                        if (_editableStringComboBoxKeyValueTranslations == null || _editableStringComboBoxKeyValueTranslations.Any((item) =>
                            {
                                var res = item.ConnValue.Equals(connExtra.Connvalue);
                                if (res)
                                {
                                    object_value = item.MsgText;
                                }
                                return res;
                            }) == false)
                        {
                            object_value = connExtra.Connvalue;
                        }
                        break;
                }
                return object_value;
            }
        }

        /// <summary>
        /// Maximum text length for the editor, taken from the column size of the Connvalue field
        /// whatever the field id is. -1 is only the starting value; it is replaced whenever the
        /// argument checks pass, and a wrong type or record throws NotSupportedException.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            int object_value = -1;
            FIELD_ID? field_id = type as FIELD_ID?;
            if (field_id.HasValue && (fields is IConnExtra))
            {
                var connExtra = fields as IConnExtra;
                if (connExtra != null)
                {
                    object_value = connExtra.GetFieldInfo("Connvalue").ColumnSize;
                }
            }
            else
            {
                throw new NotSupportedException();
            }
            return object_value;
        }

        /// <summary>
        /// Date for the date picker. Only the DATETIME field id is read; other field ids return
        /// null. A wrong type or record throws NotSupportedException.
        /// </summary>
        protected override DateTime? GetDateTimeValue<T>(IimosData fields, T type)
        {
            DateTime? object_value = default(DateTime?);
            FIELD_ID? field_id = type as FIELD_ID?;
            if (field_id.HasValue && (fields is IConnExtra))
            {
                var connExtra = (IConnExtra)fields;

                switch (field_id)
                {
                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_DATETIME:
                        // The && short-circuit runs the parser only for non-blank text, so a blank
                        // value gives null without a log entry. Text that fails to parse gives
                        // null and logs a warning; on success object_value receives the date
                        // through the out parameter.
                        if (!string.IsNullOrWhiteSpace(connExtra.Connvalue) && !ConvertDateTimeAttributeValue(connExtra.Connvalue, out object_value))
                        {
                            imosLogging.Log(CoderE.General, SeverityE.Warning, $"{nameof(MerkmaleRowItemViewModel)}.GetDateTimeValue<T>(IimosData, T): Can't parse string \"{connExtra.Connvalue}\" for DateTime.");
                        }
                        break;
                }
            }
            else
            {
                throw new NotSupportedException();
            }
            return object_value;
        }

        /// <summary>
        /// Stores a combo box choice. The editor's image is cleared first; then VALUETRANSLATIONS,
        /// KONTUR_Q and LINDIV write the item's Key into the row's record, and BOOL writes "Nein"
        /// or "Ja". Each of these marks the row changed and refreshes the background. Other field
        /// ids change nothing apart from the image.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            // ValueSnapin must be set when this runs, because its Image is cleared before any
            // argument check.
            ValueSnapin.Image = null;
            FIELD_ID? field_id = type as FIELD_ID?;
            if (field_id.HasValue == false || (fields is IConnExtra) == false)
            {
                throw new NotSupportedException();
            }
            else
            {
                var connExtra = (IConnExtra)fields;

                switch (field_id)
                {
                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS:
                        _connExtra.Connvalue = newValue.Key;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_KONTUR_Q:
                        _connExtra.Connvalue = newValue.Key;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_LINDIV:
                        _connExtra.Connvalue = newValue.Key;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_BOOL:
                        // The chosen item's Index decides the stored text: Index 0 gives "Nein",
                        // Index 1 gives "Ja". ConvertBoolAttributeValue(string) reads these back
                        // as 0 and 1.
                        _connExtra.Connvalue = ConvertBoolAttributeValue(newValue.Index);
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;
                }
            }
        }

        /// <summary>
        /// Stores text typed or chosen in a text-like editor. Most field ids copy newValue into
        /// Connvalue unchanged, then mark the row changed and refresh the background;
        /// VALUETRANSLATIONS_FREETEXT first maps a known label back to its stored value. A wrong
        /// type or record throws NotSupportedException, and field ids without a case only clear the
        /// image.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, String newValue)
        {
            ValueSnapin.Image = null;
            string object_value = string.Empty;
            FIELD_ID? field_id = type as FIELD_ID?;
            if (field_id.HasValue == false || (fields is IConnExtra) == false)
            {
                throw new NotSupportedException();
            }
            else
            {
                var connExtra = (IConnExtra)fields;

                switch (field_id)
                {
                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_INT:
                        connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT:
                        connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT:
                        connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VAR_INT:
                        connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT_MM2INCH2MM:
                        connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT_MM2INCH2MM:
                        connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_STRING:
                        connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_LINDIV:
                        connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_DWG:
                        connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS_FREETEXT:
                        // Any stops at the first pair whose MsgText equals the new text and stores
                        // that pair's ConnValue; unknown text, or no pair list, stores the text as
                        // typed. With a pair ("Oben", "1"), choosing "Oben" stores "1" and typing
                        // "Mitte" stores "Mitte". If two pairs share a label, the first one wins.
                        if (_editableStringComboBoxKeyValueTranslations == null || _editableStringComboBoxKeyValueTranslations.Any((item) =>
                        {
                            var res = item.MsgText.Equals(newValue);
                            if (res)
                            {
                                connExtra.Connvalue = item.ConnValue;
                            }
                            return res;
                        }) == false)
                        {
                            connExtra.Connvalue = newValue;
                        }
                        // The change mark is set on both paths, whether the text matched a label
                        // or was stored as typed.
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    // These reference field ids write to _connExtra, the record given to the
                    // constructor, rather than to the fields argument.
                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_RENDER:
                        _connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_KONTUR_Q:
                        _connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_NUTVERERBUNG:
                        _connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_DIMENSIONING:
                        _connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_LABELLING:
                        _connExtra.Connvalue = newValue;
                        DataChanged = true;
                        OnPropertyChanged(() => BackgroundColor);
                        break;

                }
            }
        }

        /// <summary>
        /// Writes the picked date as dd.MM.yyyy HH:mm:ss, or an empty string for null, into
        /// Connvalue for the DATETIME field id. The row's DataChanged is not set here;
        /// GetDataChanged also reports the editor's own DataChanged flag. A wrong type or record
        /// throws NotSupportedException.
        /// </summary>
        protected override void SetDateTimeValue<T>(IimosData fields, T type, DateTime? newValue)
        {
            ValueSnapin.Image = null;
            FIELD_ID? field_id = type as FIELD_ID?;
            if (field_id.HasValue && (fields is IConnExtra))
            {
                var connExtra = (IConnExtra)fields;

                switch (field_id)
                {
                    case FIELD_ID.CONNEXTRAATTR_DATATYPE_ENUM_DATETIME:
                        connExtra.Connvalue = ConvertDateTimeAttributeValue(newValue);
                        break;
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Picks an illustration for the record's attribute name. Most attributes have one fixed
        /// image; some also switch on the stored Connvalue, for example BUFFER_TYPE with value "3"
        /// gives the BUFFER_TYPE_3 image. An unknown attribute, or a value with no case, returns
        /// null. The field id only takes part in the argument check.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? field_id = type as FIELD_ID?;
            if (field_id.HasValue == false || (fields is IConnExtra) == false)
            {
                throw new NotSupportedException();
            }

            var connExtra = (IConnExtra)fields;
            ImageSource imageSource = null;
            var attribute = connExtra.Attribute;
            var convertedValue = connExtra.Connvalue;
            // Attribute names are matched exactly and case-sensitively, so "color" or
            // "Buffer_Type" find no case and give null.
            switch (attribute)
            {
                // Attributes with a single illustration ignore the stored value, so the image
                // stays the same whatever the user enters.
                case "ABST_TUER":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_ABST_TUER);
                    break;
                case "BEST_ANZ":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BEST_ANZ);
                    break;
                case "BODEN_EINR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BODEN_EINR);
                    break;
                // Compares the raw stored text exactly: "1" and "0" each select an image, and any
                // other text leaves the result null.
                case "BODENAUFL":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BODENAUFL_JA);
                            break;
                        case "0":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BODENAUFL_NEIN);
                            break;
                    }
                    break;
                case "BUFFER_CENTERED":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_CENTERED_1);
                            break;
                        case "0":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_CENTERED_0);
                            break;
                    }
                    break;
                case "BUFFER_CORNERDIST":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_CORNERDIST);
                    break;
                case "BUFFER_Height42":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_HEIGHT42);
                    break;
                case "BUFFER_INSET":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_INSET);
                    break;
                case "BUFFER_ISADAPTER":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_ISADAPTER_1);
                            break;
                        case "0":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_ISADAPTER_0);
                            break;
                    }
                    break;
                case "BUFFER_ONHINGES":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_ONHINGES);
                    break;
                case "BUFFER_PLATEDIST":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_PLATEDIST);
                    break;
                case "BUFFER_PREFPOS":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_PREFPOS_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_PREFPOS_2);
                            break;
                    }
                    break;
                case "BUFFER_TYPE":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_TYPE_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_TYPE_2);
                            break;
                        case "3":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_TYPE_3);
                            break;
                        case "4":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_TYPE_4);
                            break;
                        case "5":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_TYPE_5);
                            break;
                        case "6":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BUFFER_TYPE_6);
                            break;
                    }
                    break;
                case "BZP_OBEN":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BZP_OBEN);
                    break;
                case "BZP_RW":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BZP_RW);
                    break;
                case "BZP_SEITE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BZP_SEITE);
                    break;
                case "BZP_UNTEN":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_BZP_UNTEN);
                    break;
                case "COLOR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_COLOR);
                    break;
                case "CRANK":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_CRANK);
                    break;
                case "DIST_X":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DIST_X);
                    break;
                case "DIST_X_EXAMPLE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DIST_X_EXAMPLE);
                    break;
                case "DR_BP_H":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BP_H);
                    break;
                case "DR_BP_THK":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BP_THK);
                    break;
                case "DR_BP_X":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BP_X);
                    break;
                case "DR_BP_Y":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BP_Y);
                    break;
                case "DR_BP_Z":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BP_Z);
                    break;
                case "DR_BS_D_SUB_1":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BS_D_SUB_1);
                    break;
                case "DR_BS_D_SUB_2":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BS_D_SUB_2);
                    break;
                case "DR_BS_THK":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BS_THK);
                    break;
                case "DR_BS_X":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BS_X);
                    break;
                case "DR_BS_Y":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BS_Y);
                    break;
                case "DR_BS_Z":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_BS_Z);
                    break;
                case "DR_FIT_RASTER_X":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_RASTER_X);
                    break;
                case "DR_FIT_RASTER_Y":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_RASTER_Y);
                    break;
                case "DR_FIT_RASTER_Z":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_RASTER_Z);
                    break;
                case "DR_FIT_REF_TOP":
                    // Reference values are whole strings compared exactly; any value not listed
                    // here leaves the result null.
                    switch (convertedValue)
                    {
                        case "DR_FR":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_REF_TOP_DR_FR);
                            break;
                        case "DR_BS":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_REF_TOP_DR_BS);
                            break;
                        case "DR_BP":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_REF_TOP_DR_BP);
                            break;
                        case "DR_LS":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_REF_TOP_DR_LS);
                            break;
                        case "DR-RS":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_REF_TOP_DR_RS);
                            break;
                        case "DR_FP":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_REF_TOP_DR_FP);
                            break;

                    }
                    break;
                case "DR_FIT_X":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_X);
                    break;
                case "DR_FIT_Y":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_Y);
                    break;
                case "DR_FIT_Z":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FIT_Z);
                    break;
                case "DR_FP_H":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FP_H);
                    break;
                case "DR_FP_THK":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FP_THK);
                    break;
                case "DR_FP_X":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FP_X);
                    break;
                case "DR_FP_Y":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FP_Y);
                    break;
                case "DR_FP_Z":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_FP_Z);
                    break;
                case "DR_H":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_H);
                    break;
                case "DR_INSET":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_INSET);
                    break;
                case "DR_MOVE_COMPONENT_X":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_MOVE_COMPONENT_X);
                    break;
                case "DR_MOVE_COMPONENT_Y":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_MOVE_COMPONENT_Y);
                    break;
                case "DR_MOVE_COMPONENT_Z":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_MOVE_COMPONENT_Z);
                    break;
                case "DR_MOVES_COMPONENT":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_MOVES_COMPONENT);
                    break;
                // Each axis combination is its own key, so "XY" has an image while "YX" has no
                // case and gives null.
                case "DR_POS_CENTER":
                    switch (convertedValue)
                    {
                        case "X":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_POS_CENTER_X);
                            break;
                        case "Y":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_POS_CENTER_Y);
                            break;
                        case "Z":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_POS_CENTER_Z);
                            break;
                        case "XY":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_POS_CENTER_XY);
                            break;
                        case "XZ":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_POS_CENTER_XZ);
                            break;
                        case "YZ":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_POS_CENTER_YZ);
                            break;
                        case "XYZ":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_POS_CENTER_XYZ);
                            break;
                    }
                    break;
                case "DR_SERVO_TP_DIR":
                    switch (convertedValue)
                    {
                        case "DR_SERVO_TP_DIR_V":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TP_DIR_DR_SERVO_TP_DIR_V);
                            break;
                        case "DR_SERVO_TP_DIR_H":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TP_DIR_DR_SERVO_TP_DIR_H);
                            break;
                    }
                    break;
                case "DR_SERVO_TPSUB_STR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TPSUB_STR);
                    break;
                // Servo types are compared as full value strings; a value with a different prefix
                // or case gives null.
                case "DR_SERVO_TYP":
                    switch (convertedValue)
                    {
                        case "DR_SERVO_AUSWERFER":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TYP_DR_SERVO_AUSWERFER);
                            break;
                        case "DR_SERVO_TP":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TYP_DR_SERVO_TP);
                            break;
                        case "DR_SERVO_TPAO":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TYP_DR_SERVO_TPAO);
                            break;
                        case "DR_SERVO_TPAU":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TYP_DR_SERVO_TPAU);
                            break;
                        case "DR_SERVO_TPAL":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TYP_DR_SERVO_TPAL);
                            break;
                        case "DR_SERVO_TPAR":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TYP_DR_SERVO_TPAR);
                            break;
                        case "DR_SERVO_WINKEL_O":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TYP_DR_SERVO_WINKEL_O);
                            break;
                        case "DR_SERVO_WINKEL_U":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TYP_DR_SERVO_WINKEL_U);
                            break;
                        case "DR_SERVO_TPAH":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_SERVO_TYP_DR_SERVO_TPAH);
                            break;
                    }
                    break;
                // Values are matched exactly, including "SL+Zarge" with its plus sign and mixed
                // case.
                case "DR_TYP":
                    switch (convertedValue)
                    {
                        case "SL":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_TYP_SL);
                            break;
                        case "FP":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_TYP_FP);
                            break;
                        case "BP_FITTING":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_TYP_BP_FITTING);
                            break;
                        case "BS":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_TYP_BS);
                            break;
                        case "ZARGE":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_TYP_ZARGE);
                            break;
                        case "BP":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_TYP_BP);
                            break;
                        case "SL+Zarge":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DR_TYP_SL_ZARGE);
                            break;
                    }
                    break;
                case "DUEBELVERSCHIEBUNG":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_DUEBELVERSCHIEBUNG);
                    break;
                case "EXZENTER_1":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_EXZENTER_1);
                    break;
                case "EXZENTER_2":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_EXZENTER_2);
                    break;
                case "FACHSICHERUNG":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_FACHSICHERUNG);
                    break;
                case "FLAP_FITTING_FRONT_INSET_TOP":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_FLAP_FITTING_FRONT_INSET_TOP);
                    break;
                case "FLAP_FITTING_SIDE_INSET_TOP":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_FLAP_FITTING_SIDE_INSET_TOP);
                    break;
                case "FUGE_VERTIKAL":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_FUGE_VERTIKAL);
                    break;
                case "GROOVE_CONSTRUCTION":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_GROOVE_CONSTRUCTION);
                    break;
                case "HANDLE_INSERT":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_HANDLE_INSERT);
                    break;
                case "INNENAUF_EINR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_INNENAUF_EINR);
                    break;
                case "IS_SET":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_IS_SET);
                    break;
                case "KOMPLEMENT_ID":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_KOMPLEMENT_ID);
                    break;
                // Only "1", "2" and "3" select an image; any other stored number gives null.
                case "KONSTTYP":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_KONSTTYP_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_KONSTTYP_2);
                            break;
                        case "3":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_KONSTTYP_3);
                            break;
                    }
                    break;
                case "KORPUSEINR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_KORPUSEINR);
                    break;
                case "LR_Y_EXAMPLE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LR_Y_EXAMPLE);
                    break;
                case "LS_BOLD_DEP":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_BOLD_DEP);
                    break;
                case "LS_BOLD_DIST":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_BOLD_DIST);
                    break;
                case "LS_BOLD_SIZE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_BOLD_SIZE);
                    break;
                case "LS_LACT_ROD_SUB":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_LACT_ROD_SUB);
                    break;
                case "LS_LBAR_NUM":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_LBAR_NUM_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_LBAR_NUM_2);
                            break;
                    }
                    break;
                case "LS_LBAR_THK":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_LBAR_THK);
                    break;
                case "LS_LBAR_UNITS":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_LBAR_UNITS);
                    break;
                case "LS_LBAR_Y":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_LBAR_Y);
                    break;
                case "LS_LINDIV":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_LINDIV);
                    break;
                case "LS_LOCK_ROD_SUB":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_LOCK_ROD_SUB);
                    break;
                case "LS_PIN_DIST":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_PIN_DIST);
                    break;
                case "LS_PLATE_DEP":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_PLATE_DEP);
                    break;
                case "LS_PLATE_SIZE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_PLATE_SIZE);
                    break;
                case "LS_ROD_CENTER_DIST":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_ROD_CENTER_DIST);
                    break;
                case "LS_ROD_DIST":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_ROD_DIST);
                    break;
                // Values "0" through "5" each select their own image; anything else gives null.
                case "LS_ROD_SIDES":
                    switch (convertedValue)
                    {
                        case "0":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_ROD_SIDES_0);
                            break;
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_ROD_SIDES_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_ROD_SIDES_2);
                            break;
                        case "3":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_ROD_SIDES_3);
                            break;
                        case "4":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_ROD_SIDES_4);
                            break;
                        case "5":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_ROD_SIDES_5);
                            break;
                    }
                    break;
                case "LS_ROD_Y":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_ROD_Y);
                    break;
                // Some values share a picture: "LCONN" and "LCONN_L" both select the same LCONN_L
                // image.
                case "LS_TYP":
                    switch (convertedValue)
                    {
                        case "LFRONT":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_LFRONT);
                            break;
                        case "LOCK":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_LOCK);
                            break;
                        case "LPLATE":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_LPLATE);
                            break;
                        case "LRODHOLDER":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_LRODHOLDER);
                            break;
                        case "LPIN":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_LPIN);
                            break;
                        case "LACT":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_LACT);
                            break;
                        case "ROD":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_ROD);
                            break;
                        case "LCONN":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_SK_LCONN_L);
                            break;
                        case "LBAR":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_SK_LBAR);
                            break;
                        case "LACT_L":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_LACT_L);
                            break;
                        case "LACT_R":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_LACT_R);
                            break;
                        case "LCONN_L":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_SK_LCONN_L);
                            break;
                        case "LCONN_R":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_TYP_SK_LCONN_R);
                            break;
                    }
                    break;
                case "LS_X":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_LS_X);
                    break;
                case "MES":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_MES);
                    break;
                case "MITRE_GROUPS":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_MITRE_GROUPS);
                    break;
                case "MS_ZBDOPPELT":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_MS_ZBDOPPELT_1);
                            break;
                        case "0":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_MS_ZBDOPPELT_0);
                            break;
                    }
                    break;
                case "MSCHARN_LIN":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_MSCHARN_LIN);
                    break;
                case "OB_VERST_EINR_VO":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_OB_VERST_EINR_VO);
                    break;
                case "OB_VERST_ST":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_OB_VERST_ST);
                    break;
                case "OB_VERST_TIEFE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_OB_VERST_TIEFE);
                    break;
                case "OPPOSITE_PART_NUMBERS":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_OPPOSITE_PART_NUMBERS);
                    break;
                case "PREFERRED_SIDE":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_PREFFERRED_SIDE_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_PREFFERRED_SIDE_2);
                            break;
                    }
                    break;
                case "REF_ABST_TUER":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_REF_ABST_TUER_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_REF_ABST_TUER_2);
                            break;
                    }
                    break;
                case "SECTION":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SECTION);
                    break;
                case "SECTION_DWG":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SECTION_DWG);
                    break;
                case "SEITE_EINR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SEITE_EINR);
                    break;
                case "SEITENEINR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SEITENEINR);
                    break;
                case "SF_DONT_TREAT_AS_SET":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SF_DONT_TREAT_AS_SET);
                    break;
                case "SFFUEHR_ABST_LI":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_ABST_LI);
                    break;
                case "SFFUEHR_ABST_RE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_ABST_RE);
                    break;
                case "SFFUEHR_BEARBNR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_BEARBNR);
                    break;
                // Values "0" to "6" are handled; "5" and "6" select the same images as "1" and
                // "2".
                case "SFFUEHR_POSITION":
                    switch (convertedValue)
                    {
                        case "0":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_POSITION_0);
                            break;
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_POSITION_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_POSITION_2);
                            break;
                        case "3":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_POSITION_3);
                            break;
                        case "4":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_POSITION_4);
                            break;
                        case "5":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_POSITION_1);
                            break;
                        case "6":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_POSITION_2);
                            break;
                    }
                    break;
                case "SFFUEHR_REF_HOEHE":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_HOEHE_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_HOEHE_2);
                            break;
                    }
                    break;
                case "SFFUEHR_REF_SEITE":
                    switch (convertedValue)
                    {
                        case "0":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_SEITE_0);
                            break;
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_SEITE_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_SEITE_2);
                            break;
                        case "3":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_SEITE_3);
                            break;
                        case "4":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_SEITE_4);
                            break;
                    }
                    break;
                case "SFFUEHR_REF_TIEFE":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_TIEFE_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_TIEFE_2);
                            break;
                        case "3":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_TIEFE_3);
                            break;
                        case "4":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_TIEFE_4);
                            break;
                        case "5":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_REF_TIEFE_5);
                            break;
                    }
                    break;
                case "SFFUEHR_SCHIENE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_SCHIENE);
                    break;
                case "SFFUEHR_SCHIENE_DT":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_SCHIENE_DT);
                    break;
                case "SFFUEHR_TUERNR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFFUEHR_TUERNR);
                    break;
                case "SFR_ADD_LENGTH":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_ADD_LENGTH);
                    break;
                case "SFR_BACK_SLIDE_EQUAL":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_BACK_SLIDE_EQUAL);
                    break;
                case "SFR_BAR_DISTANCE_1":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_BAR_DISTANCE_1);
                    break;
                case "SFR_BAR_DISTANCE_2":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_BAR_DISTANCE_2);
                    break;
                case "SFR_BAR_OFFSET":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_BAR_OFFSET);
                    break;
                case "SFR_CENTER_HANDLE_DISTANCE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_CENTER_HANDLE_DISTANCE);
                    break;
                case "SFR_EXAMPLE_DIAMETER1":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_EXAMPLE_DIAMETER1);
                    break;
                case "SFR_EXAMPLE_DIAMETER2":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_EXAMPLE_DIAMETER2);
                    break;
                case "SFR_EXAMPLE_DIAMETER3":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_EXAMPLE_DIAMETER3);
                    break;
                case "SFR_EXAMPLE_HEIGHT1":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_EXAMPLE_HEIGHT1);
                    break;
                case "SFR_EXAMPLE_HEIGHT2":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_EXAMPLE_HEIGHT2);
                    break;
                case "SFR_EXAMPLE_HEIGHT3":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_EXAMPLE_HEIGHT3);
                    break;
                case "SFR_FOR":
                    switch (convertedValue)
                    {
                        case "0":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_FOR_0);
                            break;
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_FOR_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_FOR_2);
                            break;
                    }
                    break;
                case "SFR_GLIDER":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_GLIDER);
                    break;
                case "SFR_HEIGHTENING":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_HEIGHTENING);
                    break;
                case "SFR_INVISIBLE_COUNT":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_INVISIBLE_COUNT);
                    break;
                case "SFR_IS_CENTER_HANDLE_RAIL":
                    switch (convertedValue)
                    {
                        case "0":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_IS_CENTER_HANDLE_RAIL_0);
                            break;
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_IS_CENTER_HANDLE_RAIL_1);
                            break;
                    }
                    break;
                case "SFR_IS_INVISIBLE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_IS_INVISIBLE);
                    break;
                case "SFR_MIN_LENGTH_CADDY":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_MIN_LENGTH_CADDY);
                    break;
                case "SFR_MIN_WIDTH":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_MIN_WIDTH);
                    break;
                case "SFR_OFFSET_SLIDE_BACK":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_OFFSET_SLIDE_BACK);
                    break;
                case "SFR_OFFSET_SLIDE_FRONT":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_OFFSET_SLIDE_FRONT);
                    break;
                case "SFR_OFFSET_SLIDE_INSIDE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_OFFSET_SLIDE_INSIDE);
                    break;
                case "SFR_ONLY_BACKWARD":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_ONLY_BACKWARD);
                    break;
                case "SFR_ONLY_FRONT":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_ONLY_FRONT);
                    break;
                case "SFR_OVERLAPPING_COVER":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_OVERLAPPING_COVER);
                    break;
                case "SFR_OVERLAPPING_COVER_2":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_OVERLAPPING_COVER_2);
                    break;
                case "SFR_OVERSIZE_SLIDE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_OVERSIZE_SLIDE);
                    break;
                case "SFR_OVERSIZE_SLIDE_2":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_OVERSIZE_SLIDE_2);
                    break;
                case "SFR_SPACE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_SPACE);
                    break;
                case "SFR_SPLIT_SLIDE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_SPLIT_SLIDE);
                    break;
                case "SFR_SUB_BAR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_SUB_BAR);
                    break;
                case "SFR_SUB_HANDLE_RAIL":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_SUB_HANDLE_RAIL);
                    break;
                case "SFR_SUB_SLIDE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_SUB_SLIDE);
                    break;
                case "SFR_SUB_STRIP":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_SUB_STRIP);
                    break;
                case "SFR_THICKNESS":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_THICKNESS);
                    break;
                case "SFR_WIDTH":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFR_WIDTH);
                    break;
                case "SFSCHIEN_DOPPEL":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFSCHIEN_DOPPEL);
                    break;
                case "SFSCHIEN_DWG":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFSCHIEN_DWG);
                    break;
                case "SFSCHIEN_NUTBREITE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFSCHIEN_NUTBREITE);
                    break;
                case "SFSCHIEN_NUTTIEFE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFSCHIEN_NUTTIEFE);
                    break;
                case "SFSCHIEN_NUTVERSATZ":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFSCHIEN_NUTVERSATZ);
                    break;
                case "SFSCHIEN_TUER":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFSCHIEN_TUER);
                    break;
                // Values "1" to "23" each have their own image; "0", "24" or a number with a
                // leading zero give null.
                case "SFTYP":
                    switch (convertedValue)
                    {
                        case "1":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_1);
                            break;
                        case "2":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_2);
                            break;
                        case "3":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_3);
                            break;
                        case "4":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_4);
                            break;
                        case "5":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_5);
                            break;
                        case "6":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_6);
                            break;
                        case "7":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_7);
                            break;
                        case "8":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_8);
                            break;
                        case "9":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_9);
                            break;
                        case "10":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_10);
                            break;
                        case "11":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_11);
                            break;
                        case "12":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_12);
                            break;
                        case "13":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_13);
                            break;
                        case "14":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_14);
                            break;
                        case "15":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_15);
                            break;
                        case "16":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_16);
                            break;
                        case "17":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_17);
                            break;
                        case "18":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_18);
                            break;
                        case "19":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_19);
                            break;
                        case "20":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_20);
                            break;
                        case "21":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_21);
                            break;
                        case "22":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_22);
                            break;
                        case "23":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SFTYP_23);
                            break;
                    }
                    break;
                case "SHOW_DIALOG_FALSE":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SHOW_DIALOG_FALSE);
                    break;
                case "SL_BO":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_BO);
                    break;
                case "SL_DIV_BOT_RIGHT":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_DIV_BOT_RIGHT);
                    break;
                case "SL_DIV_TOP_LEFT":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_DIV_TOP_LEFT);
                    break;
                // Matches "TOP", "CENTER" and "BOTTOM" exactly; lowercase text such as "top" gives
                // null.
                case "SL_DR_REF":
                    switch (convertedValue)
                    {
                        case "TOP":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_DR_REF_OBEN);
                            break;
                        case "CENTER":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_DR_REF_MITTE);
                            break;
                        case "BOTTOM":
                            imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_DR_REF_UNTEN);
                            break;
                    }
                    break;
                case "SL_DR_X":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_DR_X);
                    break;
                case "SL_DR_Y":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_DR_Y);
                    break;
                case "SL_DR_Z":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_DR_Z);
                    break;
                case "SL_FR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_FR);
                    break;
                case "SL_H":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_H);
                    break;
                case "SL_L":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_L);
                    break;
                case "SL_REF_BEHIND":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_REF_BEHIND);
                    break;
                case "SL_SE_BO":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_SE_BO);
                    break;
                case "SL_SE_FR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SL_SE_FR);
                    break;
                case "SOCKEL_EINR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SOCKEL_EINR);
                    break;
                case "SOCKELEINR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SOCKELEINR);
                    break;
                case "SPP_ANCHOR":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SPP_ANCHOR);
                    break;
                case "SPP_SUB":
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNEXTRA_SPP_SUB);
                    break;

            }
            // null is a normal result and means there is no illustration for this attribute or
            // value.
            return imageSource;
        }

        /// <summary>
        /// Label text for the value field. Each known attribute name has its own message number,
        /// passed to Translate together with the attribute name; for example COLOR uses 13517.
        /// Unknown attributes return null. Unlike GetImage, the stored value plays no part, and a
        /// wrong type or record throws NotSupportedException.
        /// </summary>
        protected override String GetFieldText<T>(IimosData fields, T type)
        {
            FIELD_ID? field_id = type as FIELD_ID?;
            if (field_id.HasValue == false || (fields is IConnExtra) == false)
            {
                throw new NotSupportedException();
            }

            var connExtra = (IConnExtra)fields;
            string text = null;
            var attribute = connExtra.Attribute;
            // Exact, case-sensitive match on the attribute name; for example BUFFER_Height42 must
            // appear with exactly that mixed case to get its text.
            switch (attribute)
            {
                case "ABST_TUER":
                    text = Translate(13500, connExtra.Attribute);
                    break;
                case "BEST_ANZ":
                    text = Translate(13501, connExtra.Attribute);
                    break;
                case "BODEN_EINR":
                    text = Translate(13502, connExtra.Attribute);
                    break;
                case "BODENAUFL":
                    text = Translate(13503, connExtra.Attribute);
                    break;
                case "BUFFER_CENTERED":
                    text = Translate(13504, connExtra.Attribute);
                    break;
                case "BUFFER_CORNERDIST":
                    text = Translate(13505, connExtra.Attribute);
                    break;
                case "BUFFER_Height42":
                    text = Translate(13506, connExtra.Attribute);
                    break;
                case "BUFFER_INSET":
                    text = Translate(13507, connExtra.Attribute);
                    break;
                case "BUFFER_ISADAPTER":
                    text = Translate(13508, connExtra.Attribute);
                    break;
                case "BUFFER_ONHINGES":
                    text = Translate(13509, connExtra.Attribute);
                    break;
                case "BUFFER_PLATEDIST":
                    text = Translate(13510, connExtra.Attribute);
                    break;
                case "BUFFER_PREFPOS":
                    text = Translate(13511, connExtra.Attribute);
                    break;
                case "BUFFER_TYPE":
                    text = Translate(13512, connExtra.Attribute);
                    break;
                case "BZP_OBEN":
                    text = Translate(13513, connExtra.Attribute);
                    break;
                case "BZP_RW":
                    text = Translate(13514, connExtra.Attribute);
                    break;
                case "BZP_SEITE":
                    text = Translate(13515, connExtra.Attribute);
                    break;
                case "BZP_UNTEN":
                    text = Translate(13516, connExtra.Attribute);
                    break;
                case "COLOR":
                    text = Translate(13517, connExtra.Attribute);
                    break;
                case "CRANK":
                    text = Translate(13518, connExtra.Attribute);
                    break;
                case "DIST_X":
                    text = Translate(13519, connExtra.Attribute);
                    break;
                case "DIST_X_EXAMPLE":
                    text = Translate(13520, connExtra.Attribute);
                    break;
                case "DR_BP_H":
                    text = Translate(13521, connExtra.Attribute);
                    break;
                case "DR_BP_THK":
                    text = Translate(13522, connExtra.Attribute);
                    break;
                case "DR_BP_X":
                    text = Translate(13523, connExtra.Attribute);
                    break;
                case "DR_BP_Y":
                    text = Translate(13524, connExtra.Attribute);
                    break;
                case "DR_BP_Z":
                    text = Translate(13525, connExtra.Attribute);
                    break;
                case "DR_BS_D_SUB_1":
                    text = Translate(13526, connExtra.Attribute);
                    break;
                case "DR_BS_D_SUB_2":
                    text = Translate(13527, connExtra.Attribute);
                    break;
                case "DR_BS_THK":
                    text = Translate(13528, connExtra.Attribute);
                    break;
                case "DR_BS_X":
                    text = Translate(13529, connExtra.Attribute);
                    break;
                case "DR_BS_Y":
                    text = Translate(13530, connExtra.Attribute);
                    break;
                case "DR_BS_Z":
                    text = Translate(13531, connExtra.Attribute);
                    break;
                case "DR_FIT_RASTER_X":
                    text = Translate(13532, connExtra.Attribute);
                    break;
                case "DR_FIT_RASTER_Y":
                    text = Translate(13533, connExtra.Attribute);
                    break;
                case "DR_FIT_RASTER_Z":
                    text = Translate(13534, connExtra.Attribute);
                    break;
                case "DR_FIT_REF_TOP":
                    text = Translate(13535, connExtra.Attribute);
                    break;
                case "DR_FIT_X":
                    text = Translate(13536, connExtra.Attribute);
                    break;
                case "DR_FIT_Y":
                    text = Translate(13537, connExtra.Attribute);
                    break;
                case "DR_FIT_Z":
                    text = Translate(13538, connExtra.Attribute);
                    break;
                case "DR_FP_H":
                    text = Translate(13539, connExtra.Attribute);
                    break;
                case "DR_FP_THK":
                    text = Translate(13540, connExtra.Attribute);
                    break;
                case "DR_FP_X":
                    text = Translate(13541, connExtra.Attribute);
                    break;
                case "DR_FP_Y":
                    text = Translate(13542, connExtra.Attribute);
                    break;
                case "DR_FP_Z":
                    text = Translate(13543, connExtra.Attribute);
                    break;
                case "DR_H":
                    text = Translate(13544, connExtra.Attribute);
                    break;
                case "DR_INSET":
                    text = Translate(13545, connExtra.Attribute);
                    break;
                case "DR_MOVE_COMPONENT_X":
                    text = Translate(13546, connExtra.Attribute);
                    break;
                case "DR_MOVE_COMPONENT_Y":
                    text = Translate(13547, connExtra.Attribute);
                    break;
                case "DR_MOVE_COMPONENT_Z":
                    text = Translate(13548, connExtra.Attribute);
                    break;
                case "DR_MOVES_COMPONENT":
                    text = Translate(13549, connExtra.Attribute);
                    break;
                case "DR_POS_CENTER":
                    text = Translate(13550, connExtra.Attribute);
                    break;
                case "DR_SERVO_TP_DIR":
                    text = Translate(13551, connExtra.Attribute);
                    break;
                case "DR_SERVO_TPSUB_STR":
                    text = Translate(13552, connExtra.Attribute);
                    break;
                case "DR_SERVO_TYP":
                    text = Translate(13553, connExtra.Attribute);
                    break;
                case "DR_TYP":
                    text = Translate(13554, connExtra.Attribute);
                    break;
                case "DUEBELVERSCHIEBUNG":
                    text = Translate(13555, connExtra.Attribute);
                    break;
                case "EXZENTER_1":
                    text = Translate(13556, connExtra.Attribute);
                    break;
                case "EXZENTER_2":
                    text = Translate(13557, connExtra.Attribute);
                    break;
                case "FACHSICHERUNG":
                    text = Translate(13558, connExtra.Attribute);
                    break;
                case "FLAP_FITTING_FRONT_INSET_TOP":
                    text = Translate(13559, connExtra.Attribute);
                    break;
                case "FLAP_FITTING_SIDE_INSET_TOP":
                    text = Translate(13560, connExtra.Attribute);
                    break;
                case "FUGE_VERTIKAL":
                    text = Translate(13561, connExtra.Attribute);
                    break;
                case "GROOVE_CONSTRUCTION":
                    text = Translate(13562, connExtra.Attribute);
                    break;
                case "HANDLE_INSERT":
                    text = Translate(13563, connExtra.Attribute);
                    break;
                case "INNENAUF_EINR":
                    text = Translate(13564, connExtra.Attribute);
                    break;
                case "IS_SET":
                    text = Translate(13565, connExtra.Attribute);
                    break;
                case "KOMPLEMENT_ID":
                    text = Translate(13566, connExtra.Attribute);
                    break;
                case "KONSTTYP":
                    text = Translate(13567, connExtra.Attribute);
                    break;
                case "KORPUSEINR":
                    text = Translate(13568, connExtra.Attribute);
                    break;
                case "LR_Y_EXAMPLE":
                    text = Translate(13569, connExtra.Attribute);
                    break;
                case "LS_BOLD_DEP":
                    text = Translate(13570, connExtra.Attribute);
                    break;
                case "LS_BOLD_DIST":
                    text = Translate(13571, connExtra.Attribute);
                    break;
                case "LS_BOLD_SIZE":
                    text = Translate(13572, connExtra.Attribute);
                    break;
                case "LS_LACT_ROD_SUB":
                    text = Translate(13573, connExtra.Attribute);
                    break;
                case "LS_LBAR_NUM":
                    text = Translate(13574, connExtra.Attribute);
                    break;
                case "LS_LBAR_THK":
                    text = Translate(13575, connExtra.Attribute);
                    break;
                case "LS_LBAR_UNITS":
                    text = Translate(13576, connExtra.Attribute);
                    break;
                case "LS_LBAR_Y":
                    text = Translate(13577, connExtra.Attribute);
                    break;
                case "LS_LINDIV":
                    text = Translate(13578, connExtra.Attribute);
                    break;
                case "LS_LOCK_ROD_SUB":
                    text = Translate(13579, connExtra.Attribute);
                    break;
                case "LS_PIN_DIST":
                    text = Translate(13580, connExtra.Attribute);
                    break;
                case "LS_PLATE_DEP":
                    text = Translate(13581, connExtra.Attribute);
                    break;
                case "LS_PLATE_SIZE":
                    text = Translate(13582, connExtra.Attribute);
                    break;
                case "LS_ROD_CENTER_DIST":
                    text = Translate(13583, connExtra.Attribute);
                    break;
                case "LS_ROD_DIST":
                    text = Translate(13584, connExtra.Attribute);
                    break;
                case "LS_ROD_SIDES":
                    text = Translate(13585, connExtra.Attribute);
                    break;
                case "LS_ROD_Y":
                    text = Translate(13586, connExtra.Attribute);
                    break;
                case "LS_TYP":
                    text = Translate(13587, connExtra.Attribute);
                    break;
                case "LS_X":
                    text = Translate(13588, connExtra.Attribute);
                    break;
                case "MES":
                    text = Translate(13589, connExtra.Attribute);
                    break;
                case "MITRE_GROUPS":
                    text = Translate(13590, connExtra.Attribute);
                    break;
                case "MS_ZBDOPPELT":
                    text = Translate(13591, connExtra.Attribute);
                    break;
                case "MSCHARN_LIN":
                    text = Translate(13592, connExtra.Attribute);
                    break;
                case "OB_VERST_EINR_VO":
                    text = Translate(13593, connExtra.Attribute);
                    break;
                case "OB_VERST_ST":
                    text = Translate(13594, connExtra.Attribute);
                    break;
                case "OB_VERST_TIEFE":
                    text = Translate(13595, connExtra.Attribute);
                    break;
                case "OPPOSITE_PART_NUMBERS":
                    text = Translate(13596, connExtra.Attribute);
                    break;
                case "PREFERRED_SIDE":
                    text = Translate(13597, connExtra.Attribute);
                    break;
                case "REF_ABST_TUER":
                    text = Translate(13598, connExtra.Attribute);
                    break;
                case "SECTION":
                    text = Translate(13599, connExtra.Attribute);
                    break;
                case "SECTION_DWG":
                    text = Translate(13600, connExtra.Attribute);
                    break;
                case "SEITE_EINR":
                    text = Translate(13601, connExtra.Attribute);
                    break;
                case "SEITENEINR":
                    text = Translate(13602, connExtra.Attribute);
                    break;
                case "SF_DONT_TREAT_AS_SET":
                    text = Translate(13603, connExtra.Attribute);
                    break;
                case "SFFUEHR_ABST_LI":
                    text = Translate(13605, connExtra.Attribute);
                    break;
                case "SFFUEHR_ABST_RE":
                    text = Translate(13606, connExtra.Attribute);
                    break;
                case "SFFUEHR_BEARBNR":
                    text = Translate(13607, connExtra.Attribute);
                    break;
                case "SFFUEHR_POSITION":
                    text = Translate(13608, connExtra.Attribute);
                    break;
                case "SFFUEHR_REF_HOEHE":
                    text = Translate(13609, connExtra.Attribute);
                    break;
                case "SFFUEHR_REF_SEITE":
                    text = Translate(13610, connExtra.Attribute);
                    break;
                case "SFFUEHR_REF_TIEFE":
                    text = Translate(13611, connExtra.Attribute);
                    break;
                case "SFFUEHR_SCHIENE":
                    text = Translate(13612, connExtra.Attribute);
                    break;
                case "SFFUEHR_SCHIENE_DT":
                    text = Translate(13613, connExtra.Attribute);
                    break;
                case "SFFUEHR_TUERNR":
                    text = Translate(13614, connExtra.Attribute);
                    break;
                case "SFR_ADD_LENGTH":
                    text = Translate(13615, connExtra.Attribute);
                    break;
                case "SFR_BACK_SLIDE_EQUAL":
                    text = Translate(13616, connExtra.Attribute);
                    break;
                case "SFR_BAR_DISTANCE_1":
                    text = Translate(13617, connExtra.Attribute);
                    break;
                case "SFR_BAR_DISTANCE_2":
                    text = Translate(13618, connExtra.Attribute);
                    break;
                case "SFR_BAR_OFFSET":
                    text = Translate(13619, connExtra.Attribute);
                    break;
                case "SFR_CENTER_HANDLE_DISTANCE":
                    text = Translate(13620, connExtra.Attribute);
                    break;
                case "SFR_EXAMPLE_DIAMETER1":
                    text = Translate(13621, connExtra.Attribute);
                    break;
                case "SFR_EXAMPLE_DIAMETER2":
                    text = Translate(13622, connExtra.Attribute);
                    break;
                case "SFR_EXAMPLE_DIAMETER3":
                    text = Translate(13623, connExtra.Attribute);
                    break;
                case "SFR_EXAMPLE_HEIGHT1":
                    text = Translate(13624, connExtra.Attribute);
                    break;
                case "SFR_EXAMPLE_HEIGHT2":
                    text = Translate(13625, connExtra.Attribute);
                    break;
                case "SFR_EXAMPLE_HEIGHT3":
                    text = Translate(13626, connExtra.Attribute);
                    break;
                case "SFR_FOR":
                    text = Translate(13627, connExtra.Attribute);
                    break;
                case "SFR_GLIDER":
                    text = Translate(13628, connExtra.Attribute);
                    break;
                case "SFR_HEIGHTENING":
                    text = Translate(13629, connExtra.Attribute);
                    break;
                case "SFR_INVISIBLE_COUNT":
                    text = Translate(13630, connExtra.Attribute);
                    break;
                case "SFR_IS_CENTER_HANDLE_RAIL":
                    text = Translate(13631, connExtra.Attribute);
                    break;
                case "SFR_IS_INVISIBLE":
                    text = Translate(13632, connExtra.Attribute);
                    break;
                case "SFR_MIN_LENGTH_CADDY":
                    text = Translate(13633, connExtra.Attribute);
                    break;
                case "SFR_MIN_WIDTH":
                    text = Translate(13634, connExtra.Attribute);
                    break;
                case "SFR_OFFSET_SLIDE_BACK":
                    text = Translate(13635, connExtra.Attribute);
                    break;
                case "SFR_OFFSET_SLIDE_FRONT":
                    text = Translate(13636, connExtra.Attribute);
                    break;
                case "SFR_OFFSET_SLIDE_INSIDE":
                    text = Translate(13637, connExtra.Attribute);
                    break;
                case "SFR_ONLY_BACKWARD":
                    text = Translate(13638, connExtra.Attribute);
                    break;
                case "SFR_ONLY_FRONT":
                    text = Translate(13639, connExtra.Attribute);
                    break;
                case "SFR_OVERLAPPING_COVER":
                    text = Translate(13640, connExtra.Attribute);
                    break;
                case "SFR_OVERLAPPING_COVER_2":
                    text = Translate(13641, connExtra.Attribute);
                    break;
                case "SFR_OVERSIZE_SLIDE":
                    text = Translate(13642, connExtra.Attribute);
                    break;
                case "SFR_OVERSIZE_SLIDE_2":
                    text = Translate(13643, connExtra.Attribute);
                    break;
                case "SFR_SPACE":
                    text = Translate(13644, connExtra.Attribute);
                    break;
                case "SFR_SPLIT_SLIDE":
                    text = Translate(13645, connExtra.Attribute);
                    break;
                case "SFR_SUB_BAR":
                    text = Translate(13646, connExtra.Attribute);
                    break;
                case "SFR_SUB_HANDLE_RAIL":
                    text = Translate(13647, connExtra.Attribute);
                    break;
                case "SFR_SUB_SLIDE":
                    text = Translate(13648, connExtra.Attribute);
                    break;
                case "SFR_SUB_STRIP":
                    text = Translate(13649, connExtra.Attribute);
                    break;
                case "SFR_THICKNESS":
                    text = Translate(13650, connExtra.Attribute);
                    break;
                case "SFR_WIDTH":
                    text = Translate(13651, connExtra.Attribute);
                    break;
                case "SFSCHIEN_DOPPEL":
                    text = Translate(13652, connExtra.Attribute);
                    break;
                case "SFSCHIEN_DWG":
                    text = Translate(13653, connExtra.Attribute);
                    break;
                case "SFSCHIEN_NUTBREITE":
                    text = Translate(13654, connExtra.Attribute);
                    break;
                case "SFSCHIEN_NUTTIEFE":
                    text = Translate(13655, connExtra.Attribute);
                    break;
                case "SFSCHIEN_NUTVERSATZ":
                    text = Translate(13656, connExtra.Attribute);
                    break;
                case "SFSCHIEN_TUER":
                    text = Translate(13657, connExtra.Attribute);
                    break;
                case "SFTYP":
                    text = Translate(13658, connExtra.Attribute);
                    break;
                case "SHOW_DIALOG_FALSE":
                    text = Translate(13659, connExtra.Attribute);
                    break;
                case "SL_BO":
                    text = Translate(13660, connExtra.Attribute);
                    break;
                case "SL_DIV_BOT_RIGHT":
                    text = Translate(13661, connExtra.Attribute);
                    break;
                case "SL_DIV_TOP_LEFT":
                    text = Translate(13662, connExtra.Attribute);
                    break;
                case "SL_DR_REF":
                    text = Translate(13663, connExtra.Attribute);
                    break;
                case "SL_DR_X":
                    text = Translate(13664, connExtra.Attribute);
                    break;
                case "SL_DR_Y":
                    text = Translate(13665, connExtra.Attribute);
                    break;
                case "SL_DR_Z":
                    text = Translate(13666, connExtra.Attribute);
                    break;
                case "SL_FR":
                    text = Translate(13667, connExtra.Attribute);
                    break;
                case "SL_H":
                    text = Translate(13668, connExtra.Attribute);
                    break;
                case "SL_L":
                    text = Translate(13669, connExtra.Attribute);
                    break;
                case "SL_REF_BEHIND":
                    text = Translate(13670, connExtra.Attribute);
                    break;
                case "SL_SE_BO":
                    text = Translate(13671, connExtra.Attribute);
                    break;
                case "SL_SE_FR":
                    text = Translate(13672, connExtra.Attribute);
                    break;
                case "SOCKEL_EINR":
                    text = Translate(13673, connExtra.Attribute);
                    break;
                case "SOCKELEINR":
                    text = Translate(13674, connExtra.Attribute);
                    break;
                case "SPP_ANCHOR":
                    text = Translate(13675, connExtra.Attribute);
                    break;
                case "SPP_SUB":
                    text = Translate(13676, connExtra.Attribute);
                    break;
                case "ZWILL_SCH":
                    text = Translate(13677, connExtra.Attribute);
                    break;
            }
            // null when the attribute name has no case above.
            return text;
        }

        /// <summary>
        /// Senders that are not a FavoriteComboBoxPropertyViewModel fall through both branches, so
        /// the click does nothing. The navigation branch also needs a message broker; without one
        /// the click is ignored even when a navigation right exists, and the catalogue dialog is
        /// not opened in its place.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            var item = sender as FavoriteComboBoxPropertyViewModel;
            // GetRight is only evaluated for FavoriteComboBoxPropertyViewModel senders.
            var right = item != null ? HistoryTranslation.GetRight(item.FavoriteType) : null;
            // When a navigation right exists, the click opens the referenced favourite through the
            // message broker. Otherwise, for a favourite sender, the material catalogue dialog opens.
            if (item != null && right != null)
            {
                if (_messageBroker != null)
                {
                    var name = string.Empty;
                    // A leading # is removed before the value is sent as FolderItem, so "#Std"
                    // becomes "Std"; an empty value sends an empty name.
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        name = item.Value;
                        if (name[0] == '#')
                        {
                            name = name.Substring(1);
                        }
                    }
                    // The message carries the sender as HistoryTreeCallbackHandler, the right's
                    // value as the type to open and the editor's field id.
                    var navigateToStatement = new NavigateItemMessage()
                    {
                        HistoryTreeCallbackHandler = item,
                        CurrentType = right.Value,
                        FieldId = item.FieldId,
                        FolderItem = name
                    };
                    // Every navigation request from this row sets NewOne to true.
                    navigateToStatement.NewOne = true;
                    // The message is handed to the broker as INavigateItemMessage; the result of
                    // TryReceive is not checked.
                    _messageBroker.TryReceive<INavigateItemMessage>(navigateToStatement);
                }
            }
            else if (item != null)
            {
                // The catalogue path needs the API service; if it cannot be resolved the click
                // does nothing.
                IimosAPIInterface iapi;
                if (ServiceLocator.TryResolve(out iapi))
                {
                    // The owner window defaults to the UI dispatcher's window and is replaced by
                    // the MAIN_WINDOW_HANDLE setting when present. The setting is unboxed straight
                    // to IntPtr, so it has to hold an IntPtr.
                    var hwnd = UIDispatcher.WindowHandle;
                    if (_appSettings != null)
                    {
                        var mainWindowHandleObject = _appSettings.GetSetting("MAIN_WINDOW_HANDLE");
                        if (mainWindowHandleObject != null)
                        {
                            hwnd = (IntPtr)mainWindowHandleObject;
                        }
                    }
                    // The current selection's Name is passed by ref and may be changed by the
                    // dialog; with no selection an empty string is passed.
                    var strV = item.SelectedItem != null ? item.SelectedItem.Name : string.Empty;
                    // Only when the dialog returns true is the returned name selected in the combo
                    // box; otherwise the selection stays as it was.
                    if (iapi.DoMatCatDlg(ref strV, hwnd))
                    {
                        item.SelectItemByName(strV);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the record with Insert when Connvalue is not empty and then clears the row's
        /// change mark. An empty value skips the save and keeps the mark. In either case the
        /// editor's own DataChanged flag is reset later through the dispatcher.
        /// </summary>
        public void Update()
        {
            if (_connExtra != null && !string.IsNullOrEmpty(_connExtra.Connvalue))
            {
                _connExtra.Insert();
                DataChanged = false;
                OnPropertyChanged(() => BackgroundColor);
            }

            // Queued with BeginInvoke, so the editor flag is cleared after the current dispatcher
            // work rather than before Update returns; until then GetDataChanged can still report
            // true.
            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (ValueSnapin != null)
                {
                    ValueSnapin.DataChanged = false;
                }
                OnPropertyChanged(() => BackgroundColor);
            }));
        }

        /// <summary>
        /// Renames the record to newName and writes it with Insert, again only when Connvalue is
        /// not empty. The row's own DataChanged is not touched here; only the editor's flag is
        /// cleared later through the dispatcher, and the background is refreshed.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_connExtra != null && !string.IsNullOrEmpty(_connExtra.Connvalue))
            {
                // The name is set before Insert, so the record is saved under newName.
                _connExtra.Name = newName;
                _connExtra.Insert();
                OnPropertyChanged(() => BackgroundColor);
            }

            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (ValueSnapin != null)
                {
                    ValueSnapin.DataChanged = false;
                }
                OnPropertyChanged(() => BackgroundColor);
            }));
        }

        /// <summary>
        /// The row counts as changed when either its own flag or its editor's flag is set; for
        /// example own false and editor true gives true, and without an editor only the base flag
        /// counts.
        /// </summary>
        protected override bool GetDataChanged()
        {
            var res = base.GetDataChanged();
            if (ValueSnapin != null)
            {
                res = res || ValueSnapin.DataChanged;
            }
            return res;
        }

        /// <summary>
        /// Sets the row flag and the editor's IsChanged to the same value; no BackgroundColor
        /// notification is raised here.
        /// </summary>
        public override void SetChange(bool changed)
        {
            DataChanged = changed;
            if (ValueSnapin != null)
            {
                ValueSnapin.IsChanged = changed;
            }
        }
        #endregion

        /// <summary>
        /// Brushes are created for each row instance; BackgroundColor picks one of them depending
        /// on DataChanged.
        /// </summary>
        Brush _backgroundColorTransparent = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
        Brush _backgroundColorChanged = new SolidColorBrush(System.Windows.Media.Colors.LightYellow);
        #region IGridViewCopyPasteRow, IContextmenuHandler
        /// <summary>
        /// Menu items are built on the first request and reused afterwards; later calls only
        /// refresh whether the paste item is enabled.
        /// </summary>
        private IEnumerable<object> _contextMenu;

        /// <summary>
        /// Joins the add-row, copy/paste and remove-row items in that order. The sender of the
        /// first call is the one used to build the items, because later calls return the cached
        /// list.
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            if (_contextMenu == null)
            {
                _contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender);
                _contextMenu = _contextMenu.Concat(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
                _contextMenu = _contextMenu.Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
            }

            // Finds the paste item among the MenuItem entries by comparing its Command with
            // PasteDataCommand, skipping entries of other types. Its IsEnabled is refreshed from
            // IsPasteDataCommandEnabled on every call.
            var pasteDataContextMenu = _contextMenu.Where((item) => item is System.Windows.Controls.MenuItem).Cast<System.Windows.Controls.MenuItem>().FirstOrDefault((item) => item.Command == PasteDataCommand);
            if (pasteDataContextMenu != null)
            {
                pasteDataContextMenu.IsEnabled = IsPasteDataCommandEnabled;
            }

            return _contextMenu;
        }
        RelayCommand _addNewRowCommand;

        /// <summary>
        /// The command is created on first access and cached, so bindings always receive the same
        /// instance.
        /// </summary>
        public RelayCommand AddNewRowCommand => _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));

        /// <summary>
        /// Forwards to OnAddNewRow with this row as sender and empty args; with no subscribers
        /// nothing happens.
        /// </summary>
        private void AddNewRowCommandMethod(object param)
        {
            if (OnAddNewRow != null)
            {
                OnAddNewRow(this, EventArgs.Empty);
            }
        }

        RelayCommand _removeRowCommand;

        public RelayCommand RemoveRowCommand => _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod));

        /// <summary>
        /// Forwards to OnRemoveRow with this row as sender and empty args; with no subscribers
        /// nothing happens.
        /// </summary>
        private void RemoveRowCommandMethod(object param)
        {
            if (OnRemoveRow != null)
            {
                OnRemoveRow(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Raised by the add-row and remove-row commands with this row as sender.
        /// </summary>
        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;

        /// <summary>   Gets the ext data key. </summary>
        /// <value> The ext data key. </value>
        private string ExtDataKey
        {
            // Builds the dictionary key for the attribute data from UniqueId: for example "Row1"
            // gives "Row1.ExtData", and a blank id gives "ExtData". Copy and paste each compute
            // the key from their own row, so the attribute only travels when both rows produce the
            // same key.
            get
            {
                var uniqueId = UniqueId;
                if (!string.IsNullOrWhiteSpace(uniqueId))
                {
                    return uniqueId + @".ExtData";
                }
                return "ExtData";
            }
        }

        /// <summary>   Gets the copy paste value. </summary>
        /// <returns>   An Object[] containing copy values of the GridBaseCellItemViewModel
        /// derived classes which will be handled by WPFFramework.ViewModel.CopyPasteFunctionality.GetCopyPasteValues.</returns>
        /// <seealso cref="ViewModel.CopyPasteFunctionality"/>
        public override object GetCopyPasteValue()
        {
            // When an attribute is selected, its index, name and key are stored next to the
            // editor values so that a paste can recreate the same kind of editor.
            var copyPasteDictionary = CopyPasteFunctionality.GetCopyPasteDictionary(ValueSnapin);
            if (SelectedAttribute != null)
            {
                // The stored MerkmaleEventArgs holds the index, name and key of the selected
                // attribute; SetCopyPasteValue matches all three against Hinzufugen. Without a
                // selection the key is not added and only the editor values are copied.
                copyPasteDictionary[ExtDataKey] = new MerkmaleEventArgs { AttributeIndex = SelectedAttribute.Index, AttributeName = SelectedAttribute.Name, AttributeKey = SelectedAttribute.Key };
            }
            return copyPasteDictionary;
        }

        /// <summary>   Sets the copy paste value. </summary>
        /// <param name="value">    The new value.</param>
        /// <seealso cref="ViewModel.CopyPasteFunctionality"/>
        public override void SetCopyPasteValue(object value)
        {
            // Any value that is not a Dictionary<string, object> is ignored without error.
            var copyPasteDictionary = value as Dictionary<string, object>;
            if (copyPasteDictionary != null)
            {
                // The pasted attribute is applied only to a row with no selection yet; a row that
                // already has one keeps it and receives only the editor values.
                if (SelectedAttribute == null)
                {
                    if (copyPasteDictionary.ContainsKey(ExtDataKey))
                    {
                        MerkmaleEventArgs args;
                        if (((args = copyPasteDictionary[ExtDataKey] as MerkmaleEventArgs) != null) && Hinzufugen != null)
                        {
                            // SingleOrDefault looks for exactly one Hinzufugen item with the same
                            // Index, Name and Key, with null matching null. No match leaves the
                            // selection empty, and two matches make SingleOrDefault throw
                            // InvalidOperationException.
                            var convertedSelectedAttribute = Hinzufugen.SingleOrDefault((item) => (item.Index == args.AttributeIndex) && (item.Name.EqualsOrBothNull(args.AttributeName)) && (item.Key.EqualsOrBothNull(args.AttributeKey)));
                            if (convertedSelectedAttribute != null)
                            {
                                // Selecting through the property builds the matching editor before
                                // the values are pasted into it.
                                SelectedAttribute = convertedSelectedAttribute;
                            }
                        }
                    }
                }
                // Runs after any selection change, so the values go into the editor that belongs
                // to the pasted attribute; ValueSnapin is passed as it is at this point.
                CopyPasteFunctionality.SetCopyPasteValues(copyPasteDictionary, ValueSnapin);
            }
        }
        #endregion
    }
}
