/*
 * Edits one report template in a property grid: the record is a CmsBomLink and its stored report
 * file is a BinData held in _rdlFile. FillPropertyGrid loads both through LoadData and then builds
 * one expanded group of rows; each row carries a FIELD_ID that the overridden Get/Set value
 * methods use to read or write the matching record field. TYPE_EXTENSION, taken from the end of
 * ConfigId while loading, decides which rows and export list are offered. SaveData, SaveAs and
 * DeleteData persist or remove the record and the file together, and the import/export row reads
 * and writes the file through _rdlFile.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Artikel;
using imos.Data.Model.Organizer;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework;
using WPFFramework.HelperClassen;
using static WPFFramework.HelperClassen.ImosUserRights;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Property grid for a single report template; the rows bind to the record returned by
    /// GetMainDataBaseItem and route every value through the FIELD_ID switches below.
    /// </summary>
    public class ReportTemplatePropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Sub-Types suported 

        /// <summary>
        /// Keys passed to the Create* row helpers and handed back to the Get/Set overrides to
        /// select a record field; NAME and DIREC_DRUCK are handled in the switches but no row in
        /// FillDefaultSettings uses them.
        /// </summary>
        private enum FIELD_ID
        {
            NAME,
            CATEGORY,
            DIREC_DRUCK,
            AUSGABE,
            MODE,
            COMMENT,
            FILE_NAME,
            USEINTAB,
            EXPORTPATH,
            FILEOUTPUTFORMAT
        };

        #endregion Sub-Types suported


        #region Utilities

        /// <summary>
        /// Held per instance, so each grid keeps its own type. LoadData resets it to "RDL" and switches it to
        /// "RPT" when the file name ends in RPT. It decides which export list is offered, whether
        /// the dashboard and mode rows appear, and which file type is read and exported.
        /// </summary>
        private string TYPE_EXTENSION = "RDL";
        #endregion  Utilities

        #region Variables

        /// <summary>
        /// Resolved in the constructor and used only to fetch the selection lists for the combo
        /// boxes.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// Copied onto the import/export row when the group is built; the constructor sets it to
        /// true and nothing here changes it.
        /// </summary>
        private bool _showImportExportControl = false;
        /// <summary>
        /// Kept so the user-rights handler can enable or disable it later and so the file-name
        /// setter can update its default file name.
        /// </summary>
        private ImportExportPropertyViewModel _importExportControl;
        /// <summary>
        /// The stored report file; LoadData always replaces it, and its being non-null is what
        /// allows export, import and file saving.
        /// </summary>
        private BinData _rdlFile = null;
        /// <summary>
        /// The report record being edited; it stays null until LoadData or GetMainDataBaseItem
        /// creates it, and every grid row is built from it.
        /// </summary>
        protected CmsBomLink _cmsbomblink = null;
        /// <summary>
        /// The output combo; its choice also decides whether the two export-only rows below are
        /// visible.
        /// </summary>
        private ComboBoxPropertyViewModel _comboExportModus;
        /// <summary>
        /// Export-only row, shown only while ExportFlag is greater than zero.
        /// </summary>
        private ComboBoxPropertyViewModel _comboFileOutputModus;
        /// <summary>
        /// Read-only row showing ConfigId; ImportFunction writes the imported file's name into it.
        /// </summary>
        private TextBoxPropertyViewModel _fileName;
        /// <summary>
        /// Export folder row, hidden while ExportFlag is zero.
        /// </summary>
        private TextBoxWithSelectFolderDialogPropertyViewModel _exportselectpath;

        #endregion Variables

        #region c'tor
        /// <summary>
        /// Starts with the import/export row allowed and a placeholder image until FillPropertyGrid
        /// sets the report image.
        /// </summary>
        public ReportTemplatePropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _dataList);
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            _showImportExportControl = true;
        }
        #endregion c'tor

        #region Methoden
        protected override void Initialize()
        {
            // Base setup runs first so that _messageBroker is available before the subscription.
            base.Initialize();

            if (_messageBroker != null)
            {
                // Subscribes to rights changes so the import/export row follows the current edit
                // rights; Deinitialize removes the same handler.
                _messageBroker.AddReceiver<IUpdatedUserRightsMessage>(RefreshUserRightsSettings);
            }
        }

        protected override void Deinitialize()
        {
            if (_messageBroker != null)
            {
                // Unsubscribes before the base teardown, mirroring Initialize.
                _messageBroker.RemoveReceiver<IUpdatedUserRightsMessage>(RefreshUserRightsSettings);
            }

            base.Deinitialize();
        }

        private void RefreshUserRightsSettings(IUpdatedUserRightsMessage message)
        {
            if (_importExportControl != null)
            {
                // Import and export are enabled only while the user holds the import/export edit
                // right.
                _importExportControl.Enabled = (GuiRightsHaveFlags(GuiFunctionality.FUNCTIONALITY_GUI_EDIT_IMPORT_EXPORT, true));
            }
        }

        /// <summary>
        /// Loads the record and file for the given name, copies its name and the NAME column width
        /// into the view model, and then builds the rows.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_REPORTS);
            Image2 = null;
            LoadData(name);

            if (_cmsbomblink != null)
            {
                Name = _cmsbomblink.Name;              
                // Limits name entry to the NAME column width stored in the database.
                NameMaxLength = _cmsbomblink.GetFieldInfo("NAME").ColumnSize;
            }

            CreateProperies();
        }

        /// <summary>
        /// Builds the new group before the old rows are destroyed, then publishes it and expands it
        /// once it is assigned.
        /// </summary>
        public void CreateProperies()
        {
            var properties = new ObservableCollection<BasePropertyViewModel>();
            var mainPart = FillDefaultSettings();
            properties.Add(mainPart);

            DestroyProperties();
            Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
            
            mainPart.IsExpanded = true;
        }

        /// <summary>
        /// Builds the basic-settings group; when no record is loaded the group is returned empty.
        /// </summary>
        private GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel groupPart = new GroupPropertyViewModel();
            groupPart.Label = Translate(19713, "Grundeinstellungen");
            groupPart.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            groupPart.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.REPORT_16);

            if (_cmsbomblink != null)
            {
                var typeList = _dataList.GetList(IMOSDATALIST_TYPE.REPORT_TYPE);

                ObservableCollection<DataListElement> exportTypeList;
                // RPT files get their own export list; every other file uses the general report
                // export list.
                if (TYPE_EXTENSION == "RPT")
                {
                    exportTypeList = _dataList.GetList(IMOSDATALIST_TYPE.REPORT_EXPORT_CRYSTAL_TYPE);
                }
                else
                {
                    exportTypeList = _dataList.GetList(IMOSDATALIST_TYPE.REPORT_EXPORT_TYPE);
                }

                var modeList = _dataList.GetList(IMOSDATALIST_TYPE.REPORT_MODE);

                ObservableCollection<DataListElement> fileOutputModeList = _dataList.GetList(IMOSDATALIST_TYPE.REPORT_FILEOUTPUT_TYPE);

                // The import and export buttons call ExportFunction and ImportFunction with the
                // path the user picks.
                _importExportControl =
                    CreateImportExportProperty(19069, "Import", 19068, "Export",
                        ExportFunction,
                        ImportFunction, null,
                        BinDataType.RDL);

                if (_importExportControl != null)
                {
                    _importExportControl.IsVisible = _showImportExportControl;
                    _importExportControl.ReportName = Name;
                }
                groupPart.Properties.Add(_importExportControl);
                groupPart.Properties.Add(CreateCommentTextBox(11114, "Kommentar", FIELD_ID.COMMENT, _cmsbomblink));

                _fileName = CreateTextBox(20583, "Dateiname", FIELD_ID.FILE_NAME, _cmsbomblink);
                // The file name can only change through an import, never by typing in the box.
                _fileName.Enabled = false;
                groupPart.Properties.Add(_fileName);

                // The dashboard check box and the mode combo are offered only for RDL files.
                if (TYPE_EXTENSION == "RDL")
                {
                    groupPart.Properties.Add(CreateCheckBox(19241, "Report im Dashboard anzeigen", FIELD_ID.USEINTAB, _cmsbomblink));
                }
                groupPart.Properties.Add(CreateComboBox(6904, "Kategorie", FIELD_ID.CATEGORY, _cmsbomblink, typeList));
                _comboExportModus = CreateComboBox(6027, "Ausgabe", FIELD_ID.AUSGABE, _cmsbomblink, exportTypeList);
                groupPart.Properties.Add(_comboExportModus);

                _exportselectpath = CreateTextBoxWithSelectFolderDialog(5183, "Exportverzeichnis", FIELD_ID.EXPORTPATH, _cmsbomblink);
                // The folder is shown for any non-zero ExportFlag, while the file-output combo
                // further down needs a positive value.
                if (_cmsbomblink.ExportFlag == 0)
                {
                    _exportselectpath.IsVisible = false;
                }
                else
                {
                    _exportselectpath.IsVisible = true;
                }

                groupPart.Properties.Add(_exportselectpath);

                if (TYPE_EXTENSION == "RDL")
                {
                    groupPart.Properties.Add(CreateComboBox(6638, "Modus", FIELD_ID.MODE, _cmsbomblink, modeList));
                }

                // ConfigId becomes the default file name only when it holds no backslash; for
                // example "Orders.rdl" is used as it is, but a value with a folder part falls back
                // to the report name.
                if (!string.IsNullOrEmpty(_cmsbomblink.ConfigId) && _cmsbomblink.ConfigId.IndexOf('\\') < 0)
                {
                    _importExportControl.DefaultFileName = _cmsbomblink.ConfigId;
                }
                else
                {
                    _importExportControl.DefaultFileName = _cmsbomblink.Name;
                }

                // Modus um von Bericht auf Datei auszugeben.
                _comboFileOutputModus = CreateComboBox(24158, "Dateiname erweitern", FIELD_ID.FILEOUTPUTFORMAT, _cmsbomblink, fileOutputModeList);
                if (_cmsbomblink.ExportFlag > 0)
                {
                    _comboFileOutputModus.IsVisible = true;
                }
                else
                {
                    _comboFileOutputModus.IsVisible = false;
                }

                groupPart.Properties.Add(_comboFileOutputModus);
            }

            return groupPart;
        }

        /// <summary>
        /// Marks system reports as write-protected; every other record, and the case with no
        /// record, reports NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags flags = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_cmsbomblink != null)
            {
                if (_cmsbomblink.Sys)
                {
                    flags |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }
            return flags;
        }

        /// <summary>
        /// Writes the record and replaces the stored file by deleting it and inserting it again.
        /// </summary>
        public void SaveData()
        {
            if (_cmsbomblink != null)
            {
                if (_cmsbomblink.UseInTab == 1)
                {
                    // Clears the dashboard flag on every report first, before Update runs, so that
                    // only this record can keep it.
                    ResetUseInTabFlag();
                }

                if (_rdlFile != null)
                {
                    _rdlFile.Delete();
                    _rdlFile.Insert();
                }

                _cmsbomblink.Update();
            }
        }

        /// <summary>
        /// Saves a copy under a new name: the record gets a fresh Guid and is inserted as a new
        /// row, and the file is inserted again under the new name; the source rows stay as they
        /// were.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_cmsbomblink != null)
            {
                _cmsbomblink.Id = Guid.NewGuid();
                _cmsbomblink.Name = newname;

                if (_cmsbomblink.UseInTab == 1)
                {
                    ResetUseInTabFlag();
                }

                _cmsbomblink.Insert();

                if (_rdlFile != null)
                {
                    _rdlFile.Name = newname;
                    _rdlFile.Insert();
                }
            }
        }

        /// <summary>
        /// Delete Selected Data
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns>true when delete Success false when delete fail</returns>
        public bool DeleteData(string itemName)
        {
            // Returns true whenever a record is loaded, whatever the delete count; with no record
            // nothing is deleted and false is returned.
            bool retVal = false;

            if (_cmsbomblink != null)
            {
                var removeCount = CmsBomLink.Delete(_sqlConnect, itemName, false);
                retVal = true;

                // The stored file is deleted only when at least one record row was removed.
                if (_rdlFile != null && removeCount > 0)
                {
                    BinData.Delete(_sqlConnect, itemName);
                }

                IimosFavoriteList iimosFavoriteList2;
                if (ServiceLocator.TryResolve(out iimosFavoriteList2))
                {
                    // The report is also removed from the favourites list whenever that service
                    // can be resolved.
                    iimosFavoriteList2.RemoveFavourite(EnumShare.FavoriteListType.REPORT, itemName);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gives the base class a record to bind to, creating an empty one the first time it is
        /// asked.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_cmsbomblink == null)
            {
                _cmsbomblink = new CmsBomLink(_sqlConnect);
                _cmsbomblink.ReadEmptyFields();
            }

            return _cmsbomblink;
        }

        /// <summary>
        /// Resets the type to RDL, reuses the existing record object and always creates a fresh
        /// file object before reading both by name.
        /// </summary>
        public virtual void LoadData(string Name)
        {
            TYPE_EXTENSION = "RDL";
            if (_cmsbomblink == null)
            {
                _cmsbomblink = new CmsBomLink(_sqlConnect);
            }

            _rdlFile = new BinData(_sqlConnect);
            _cmsbomblink.Read(Name);

            if (_cmsbomblink != null)
            {
                if (!string.IsNullOrEmpty(_cmsbomblink.ConfigId))
                {
                    // The check ignores case, so a ConfigId such as "Sales.rpt" switches the type
                    // to RPT.
                    if (_cmsbomblink.ConfigId.ToUpper().EndsWith("RPT"))
                    {
                        TYPE_EXTENSION = "RPT";
                    }
                }
            }

            // A negative result means no file of this type is stored; an empty file carrying the
            // name and type is set up so that a later save or export still has one.
            if (_rdlFile.Read(Name, TYPE_EXTENSION) < 0)
            {
                _rdlFile.ReadEmptyFields();
                _rdlFile.Name = Name;
                _rdlFile.Interntype = TYPE_EXTENSION;
            }
        }

        /// <summary>
        /// set USE IN TAB FLAG TO FALSE.
        /// Only one report should be show in 3DDashboard
        /// </summary>
        private void ResetUseInTabFlag()
        {
            try
            {
                SqlCommand command = new SqlCommand()
                {
                    Connection = _sqlConnect.GetConnection()
                };

                _sqlConnect.OpenConnection();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = @"UPDATE CMSBOMLINK SET USEINTAB=0 WHERE (USEINTAB=1)";
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the save that called this continues
                // anyway.
                imosLogging.Log(CoderE.UNKNOWN, SeverityE.ERROR, "ResetUseInTabFlag Error:" + ex.ToString());
            }
            finally
            {
                // Closes the connection on success and on failure alike.
                _sqlConnect.CloseConnection();
            }
        }

        /// <summary>
        /// Writes the text rows back to the record; a type that is not a FIELD_ID or a record that
        /// is not an ICmsBomLink throws, and field IDs not listed are ignored.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (!fieldID.HasValue || !(fields is ICmsBomLink))
            {
                throw new NotSupportedException();
            }

            switch (fieldID.Value)
            {
                case FIELD_ID.COMMENT:
                    ((ICmsBomLink)fields).Comment = newValue;
                    break;
                case FIELD_ID.FILE_NAME:
                    ((ICmsBomLink)fields).ConfigId = newValue;
                    // Keeps the import/export default file name in step with the new ConfigId.
                    _importExportControl.DefaultFileName = ((ICmsBomLink)fields).ConfigId;
                    break;
                case FIELD_ID.EXPORTPATH:
                    ((ICmsBomLink)fields).ExportPath = newValue;
                    break;
            }
        }

        /// <summary>
        /// Null arguments return without a change before the type checks run; the combo index
        /// chosen is written to the record field.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fields == null || newValue == null)
            {
                return;
            }
            if (!fieldID.HasValue || !(fields is ICmsBomLink))
            {
                throw new NotSupportedException();
            }

            switch (fieldID.Value)
            {
                case FIELD_ID.CATEGORY:
                    ((ICmsBomLink)fields).Type = newValue.Index;
                    break;
                case FIELD_ID.MODE:
                    ((ICmsBomLink)fields).InteractiveMode = newValue.Index;
                    break;
                // Splits the single output choice into the two stored fields; for example index 1
                // gives DirectPrint 0 with ExportFlag 1, index 0 gives DirectPrint 1 with
                // ExportFlag 0, and indexes not listed leave both fields as they were.
                case FIELD_ID.AUSGABE:                   
                    switch (newValue.Index)
                    {
                        case 4:
                            //Bericht
                            ((ICmsBomLink)fields).DirectPrint = 0;
                            ((ICmsBomLink)fields).ExportFlag = 0;
                            break;
                        case 0:
                            //Direkt Drucken
                            ((ICmsBomLink)fields).DirectPrint = 1;
                            ((ICmsBomLink)fields).ExportFlag = 0;
                            break;
                        case 1:
                            //als Pdf
                            ((ICmsBomLink)fields).DirectPrint = 0;
                            ((ICmsBomLink)fields).ExportFlag = 1;
                            break;
                        case 2:
                            //im Excel
                            ((ICmsBomLink)fields).DirectPrint = 0;
                            ((ICmsBomLink)fields).ExportFlag = 2;
                            break;
                        case 3:
                            //im Word
                            ((ICmsBomLink)fields).DirectPrint = 0;
                            ((ICmsBomLink)fields).ExportFlag = 3;
                            break;
                        case 7:
                            //im GraceFul
                            ((ICmsBomLink)fields).DirectPrint = 0;
                            ((ICmsBomLink)fields).ExportFlag = 7;
                            break;
                        case 8:
                            //im Html
                            ((ICmsBomLink)fields).DirectPrint = 0;
                            ((ICmsBomLink)fields).ExportFlag = 8;
                            break;
                    }
                    // The visibility check reads the loaded record rather than the fields
                    // argument, and shows or hides both export rows together.
                    if (_cmsbomblink.ExportFlag > 0)
                    {
                        _comboFileOutputModus.IsVisible = true;
                        _exportselectpath.IsVisible = true;
                    }
                    else
                    {
                        _comboFileOutputModus.IsVisible = false;
                        _exportselectpath.IsVisible = false;
                    }
                    break;
                case FIELD_ID.FILEOUTPUTFORMAT:
                    ((ICmsBomLink)fields).FileOutputFormat = newValue.Index;
                    break;
            }
        }

        /// <summary>
        /// Stores the check box state as 1 or 0 in the matching integer field; null fields return
        /// without a change.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fields == null)
            {
                return;
            }
            if (!fieldID.HasValue || !(fields is ICmsBomLink))
            {
                throw new NotSupportedException();
            }

            switch (fieldID.Value)
            {
                case FIELD_ID.DIREC_DRUCK:
                    ((ICmsBomLink)fields).DirectPrint = newValue ? 1 : 0;
                    break;
                case FIELD_ID.USEINTAB:
                    ((ICmsBomLink)fields).UseInTab = newValue ? 1 : 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the stored value to select in each combo; field IDs not listed give null.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (!fieldID.HasValue || !(fields is ICmsBomLink))
            {
                throw new NotSupportedException();
            }

            Object returnVal = null;
            var cmsBomLink = (ICmsBomLink)fields;
            switch (fieldID.Value)
            {
                case FIELD_ID.CATEGORY:
                    returnVal = cmsBomLink.Type;
                    break;
                case FIELD_ID.MODE:
                    returnVal = cmsBomLink.InteractiveMode;
                    break;
                // Rebuilds the output index from the two stored fields; for example DirectPrint 0
                // with ExportFlag 0 gives 4, DirectPrint 1 with ExportFlag 0 gives 0, and any
                // other pair keeps ExportFlag itself, such as 7 or 8.
                case FIELD_ID.AUSGABE:
                    returnVal = cmsBomLink.ExportFlag;
                    if (cmsBomLink.DirectPrint == 0 && cmsBomLink.ExportFlag == 0)
                    {
                        //Bericht
                        returnVal = 4;
                    }
                    else if (cmsBomLink.DirectPrint == 1 && cmsBomLink.ExportFlag == 0)
                    {
                        //Direkt Drucken
                        returnVal = 0;
                    }
                    else if (cmsBomLink.DirectPrint == 0 && cmsBomLink.ExportFlag < 4)
                    {
                        returnVal = cmsBomLink.ExportFlag;
                    }
                    break;
                case FIELD_ID.FILEOUTPUTFORMAT:
                    returnVal = cmsBomLink.FileOutputFormat;
                    break;
            }

            return returnVal;
        }

        /// <summary>
        /// A box is checked only when the stored field is exactly 1; field IDs not listed give
        /// false.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (!fieldID.HasValue || !(fields is ICmsBomLink))
            {
                throw new NotSupportedException();
            }

            bool returnVal = false;
            ICmsBomLink cmsBomLink = (ICmsBomLink)fields;
            switch (fieldID.Value)
            {
                case FIELD_ID.DIREC_DRUCK:
                    returnVal = cmsBomLink.DirectPrint == 1 ? true : false;
                    break;
                case FIELD_ID.USEINTAB:
                    returnVal = cmsBomLink.UseInTab == 1 ? true : false;
                    break;
            }

            return returnVal;
        }

        /// <summary>
        /// Reads the text rows from the record; field IDs not listed give an empty string.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (!fieldID.HasValue || !(fields is ICmsBomLink))
            {
                throw new NotSupportedException();
            }

            string retVal = string.Empty;
            ICmsBomLink cmsBomLink = (ICmsBomLink)fields;
            switch (fieldID.Value)
            {
                case FIELD_ID.COMMENT:
                    retVal = cmsBomLink.Comment;
                    break;
                case FIELD_ID.FILE_NAME:
                    retVal = cmsBomLink.ConfigId;
                    break;
                case FIELD_ID.EXPORTPATH:
                    retVal = cmsBomLink.ExportPath;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// No row shows an image; the checks still throw for a foreign type or record.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (!fieldID.HasValue || !(fields is ICmsBomLink))
            {
                throw new NotSupportedException();
            }

            return null;
        }

        /// <summary>
        /// Gives the database column width that limits text entry; field IDs not listed, such as
        /// FILE_NAME, return -1.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (!fieldID.HasValue || !(fields is ICmsBomLink))
            {
                throw new NotSupportedException();
            }

            int returnVal = -1;
            ICmsBomLink cmsBomLink = (ICmsBomLink)fields;
            switch (fieldID.Value)
            {
                case FIELD_ID.COMMENT:
                    returnVal = ((IimosData)cmsBomLink).GetFieldInfo("COMMENT").ColumnSize;
                    break;
                case FIELD_ID.NAME:
                    returnVal = ((IimosData)cmsBomLink).GetFieldInfo("NAME").ColumnSize;
                    break;
                case FIELD_ID.EXPORTPATH:
                    returnVal = ((IimosData)cmsBomLink).GetFieldInfo("EXPORTPATH").ColumnSize;
                    break;
            }

            return returnVal;
        }

        /// <summary>
        /// Ein Report ins RDLFile-Format exportieren. Dies soll dann im Designer geöffnet werden.
        /// </summary>
        /// <param name="path">Der Pfad, wo die Datei exportiert wird.</param>
        public bool ExportFunction(string path)
        {
            bool returnVal = false;

            if (_rdlFile != null)
            {
                // Reads the stored file again by the current Name and type before writing it; when
                // none is stored, an empty file named after the report is written instead.
                if (_rdlFile.Read(Name, TYPE_EXTENSION) < 0)
                {
                    _rdlFile.ReadEmptyFields();
                    _rdlFile.Name = Name;
                    _rdlFile.Interntype = TYPE_EXTENSION;
                }
                _rdlFile.Export(path);
                returnVal = true;
            }

            return returnVal;
        }

        /// <summary>
        /// Importiert einen Report vom RDLFile-Format.
        /// </summary>
        /// <param name="path"></param>
        public bool ImportFunction(string path)
        {
            // Returns true whenever a file object exists, even if the import itself does not
            // succeed.
            bool returnVal = false;
            if (_rdlFile != null)
            {
                var originalFilename = String.Empty;
                if (_rdlFile.Import(path, out originalFilename))
                {
                    // The file-name row is updated and marked changed only when the content is new
                    // or the imported file name differs from the one shown; NewFileContent is
                    // cleared so that a repeat import of the same file does not mark the row
                    // again.
                    if (_rdlFile.NewFileContent || !string.Equals(originalFilename, _fileName.Value))
                    {
                        _rdlFile.NewFileContent = false;
                        _fileName.Value = originalFilename;
                        _fileName.IsChanged = true;
                    }
                }

                returnVal = true;
            }

            return returnVal;
        }

        #endregion Methoden
    }
}
