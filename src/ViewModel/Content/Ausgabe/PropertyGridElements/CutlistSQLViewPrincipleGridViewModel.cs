/*
 * Shows one PDTLinkView record in a property grid and writes edits back to it. FillPropertyGrid
 * calls LoadData to read the record by name and then CreateProperties to build one group with four
 * editors: type combo box, comment, standard checkbox and SQL text. The grid reads and writes
 * values through the generic Get/Set overrides, which map each FIELD_ID onto an IPDTLinkView
 * property. SaveData, SaveAs and DeleteData act on the record that was loaded last. Before saving
 * a record marked as standard, a direct SQL update clears the standard flag on every record of the
 * same type.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using ImosGenPainter;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using Telerik.Windows.Controls.GridView;
using EnumShare;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    /// <summary>
    /// Class to show the properties of a PDTLinkView in the item in the element manager control
    /// </summary>
    public class CutlistSQLViewPrincipleGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// This enum defines the unique ID of the column in the grid
        /// If you change this, take care that the unique ID must be fix, so don't remove or rearrange the members of this enum
        /// When removing a member you may produce a conflict with old saved property grids. Therefor better would be renaming
        /// the unused member
        /// </summary>
        private enum FIELD_ID
        {
            /// <summary>
            /// The stored ids run from NAME=0 to SQLVIEWTEXT=4. NAME has no editor in this grid,
            /// but GetStringLength still answers for it.
            /// </summary>
            NAME = 0,
            COMMENT,
            TYPE,
            ACTIVEFLAG,
            SQLVIEWTEXT //Sql View
        }

        /// <summary>
        /// Supplies the type list for the TYPE combo box. It is set by TryResolve in the
        /// constructor, so it stays null when no IimosDataList service is registered.
        /// </summary>
        private IimosDataList _dataList;

        //The datamodel
        protected PDTLinkView _pdtlinkview;

        /// <summary>
        /// Constructor
        /// </summary>
        public CutlistSQLViewPrincipleGridViewModel()
        {
            ServiceLocator.TryResolve(out _dataList);
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
        }

        #region Overridings

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        #endregion

        #region public functions

        public override void FillPropertyGrid(string name)
        {
            // The header switches from the placeholder image set in the constructor to the reports
            // image once a record is being shown.
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_REPORTS);
            Image2 = null;

            LoadData(name);

            // The base LoadData always creates the model, so this check only matters for overrides
            // of the virtual LoadData.
            if (_pdtlinkview != null)
            {
                Name = _pdtlinkview.Name;
                // Limits the name editor to the size of the NAME database column.
                NameMaxLength = _pdtlinkview.GetFieldInfo("NAME").ColumnSize;
            }

            CreateProperties();

        }

        /// <summary>
        /// Create the properties in the property grid
        /// </summary>
        public void CreateProperties()
        {

            // The new set is built completely first, so the grid never binds to a half-filled
            // collection.
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel Group1 = FillDefaultSettings();

            properties.Add(Group1);

            // The old property set goes to DestroyProperties before the new collection replaces
            // it. Both change notifications are raised after the swap.
            DestroyProperties();
            Properties = properties;
            OnPropertyChanged(() => Properties);

            OnPropertyChanged(() => PropertyGridVisible);

            //Expand the group items on creation
            Group1.IsExpanded = true;
        }

        /// <summary>
        /// Fill the default settings into the property group
        /// </summary>
        private GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel item = new GroupPropertyViewModel();

            item.Label = Translate(19713, "Grundeinstellungen");        //Default
            item.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            item.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.REPORT_16);

            // When no record is loaded, the group is returned without any editors.
            if (_pdtlinkview != null)
            {
                // The Name of the element chosen from this list is what SetComboBoxValue stores in
                // Type.
                ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datList = _dataList.GetList(IMOSDATALIST_TYPE.CUTLIST_VIEW_TYPE);
                item.Properties.Add(CreateComboBox(6553, "Typ", FIELD_ID.TYPE, _pdtlinkview, datList));      //Type
                item.Properties.Add(CreateCommentTextBox(11114, "Kommentar", FIELD_ID.COMMENT, _pdtlinkview));   //Comment
                // Maps to Active. Saving with this box ticked clears Active on all other records
                // of the same Type.
                item.Properties.Add(CreateCheckBox(19203, "Als Standard festlegen", FIELD_ID.ACTIVEFLAG, _pdtlinkview));  //Standard view
                item.Properties.Add(CreateCommentTextBox(2762, "SQL Abfrage", FIELD_ID.SQLVIEWTEXT, _pdtlinkview));        //SQL View:
            }

            return item;

        }

        /// <summary>
        /// Records with Sys set are reported as write-protected. All other records, and the case
        /// where nothing is loaded, report NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_pdtlinkview != null && _pdtlinkview.Sys)
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return status;
        }

        public void SaveData()
        {
            if (_pdtlinkview != null)
            {
                // The reset must run before Update. The UPDATE statement also clears this record's
                // own stored row, and Update then writes Active=1 back, leaving it as the only
                // standard of its type. ResetStandardFlag swallows its errors, so Update still
                // runs if the reset fails.
                if (_pdtlinkview.Active == true)
                {
                    ResetStandardFlag(_pdtlinkview.Type);
                }
                _pdtlinkview.Update();
            }
        }

        public void SaveAs(string newname)
        {
            if (_pdtlinkview != null)
            {
                // The loaded model is renamed and then inserted, with the same reset order as
                // SaveData.
                _pdtlinkview.Name = newname;
                if (_pdtlinkview.Active == true)
                {
                    ResetStandardFlag(_pdtlinkview.Type);
                }
                _pdtlinkview.Insert();
            }
        }

        public bool DeleteData(string itemName)
        {
            bool retValue = false;
            if (_pdtlinkview != null)
            {
                // Deletes by itemName rather than by the loaded model's name. retValue becomes
                // true whenever a model is loaded, whatever the delete does. The favourite with
                // the same name is removed afterwards.
                PDTLinkView.Delete(_sqlConnect, itemName, false);
                retValue = true;
                IimosFavoriteList favouriteListService = null;
                if (ServiceLocator.TryResolve(out favouriteListService))
                {
                    favouriteListService.RemoveFavourite(FavoriteListType.PDTLINKVIEW, itemName);
                }
            }
            return retValue;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // Lazily creates a model with empty fields, so callers get a record even before
            // LoadData has run.
            if (_pdtlinkview == null)
            {
                _pdtlinkview = new PDTLinkView(_sqlConnect);
                _pdtlinkview.ReadEmptyFields();
            }

            return _pdtlinkview;
        }

        /// <summary>
        /// Load the data of the model.
        /// Currently only the PDTLINKVIEWItem is loaded, all other informations in the model are not filled
        /// </summary>
        /// <remarks>If you have to load a lot of data for lighting symbols, reports etc. then you could do this in a lazyloader</remarks>
        public virtual void LoadData(string Name)
        {
            // Reuses the existing instance, so Read overwrites the same object that the grid and
            // the save methods hold.
            if (_pdtlinkview == null)
            {
                _pdtlinkview = new PDTLinkView(_sqlConnect);
            }
            _pdtlinkview.Read(Name);
        }

        #endregion

        #region virtual Functions for gridview items

        /// <summary>
        /// Clears ACTIVE on every active row whose TYPE equals strType. For example, with rows X
        /// and Y both active and of type "A", a call with "A" sets both to 0. Any exception is
        /// logged and not rethrown, and the connection is closed in finally in every case.
        /// </summary>
        private void ResetStandardFlag(string strType)
        {
            try
            {
                SqlCommand sqlcommand = new SqlCommand
                {
                    Connection = _sqlConnect.GetConnection(),
                };

                _sqlConnect.OpenConnection();
                sqlcommand.CommandType = CommandType.Text;
                sqlcommand.CommandText = "UPDATE PDTLINKVIEW SET ACTIVE=0 WHERE (ACTIVE=1) AND (TYPE=@type)";
                // A null type is sent as an empty string, because AddWithValue with a null value
                // would leave the parameter unsupplied.
                sqlcommand.Parameters.AddWithValue("@type", (object)strType ?? string.Empty);
                sqlcommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                imosLogging.Log(CoderE.USER,
                    SeverityE.ERROR, "ResetStandardFlag Error:" + e.ToString());
            }
            finally
            {
                _sqlConnect.CloseConnection();
            }
        }

        #region write data
        protected override void SetStringValue<T>(IimosData fields, T type, [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")] string newValue)
        {
            // Yields null when T is not FIELD_ID, for example an id enum from another grid. The
            // check below turns that case into NotSupportedException.
            FIELD_ID? enFieldID = type as FIELD_ID?;
            // Check object type for possible exception sources
            if (!enFieldID.HasValue || !(fields is IPDTLinkView))
            {
                throw new NotSupportedException();
            }

            IPDTLinkView data = (IPDTLinkView)fields;

            // Only COMMENT and SQLVIEWTEXT are writable as strings. Any other id is ignored
            // without error.
            switch (enFieldID.Value)
            {
                case FIELD_ID.COMMENT:
                    data.Comment = newValue;
                    break;
                case FIELD_ID.SQLVIEWTEXT:
                    data.Sqltext = newValue;
                    break;
                default:
                    break;
            }
        }

        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? enFieldID = type as FIELD_ID?;
            // Check object type for possible exception sources
            if (!enFieldID.HasValue || !(fields is IPDTLinkView))
            {
                throw new NotSupportedException();
            }

            IPDTLinkView data = (IPDTLinkView)fields;

            // Switching on the nullable is fine here because HasValue was checked above. Only
            // ACTIVEFLAG is written.
            switch (enFieldID)
            {
                case FIELD_ID.ACTIVEFLAG:
                    data.Active = newValue;
                    break;
                default:
                    break;
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? enFieldID = type as FIELD_ID?;
            // Check object type for possible exception sources
            if (!enFieldID.HasValue || !(fields is IPDTLinkView))
            {
                throw new NotSupportedException();
            }

            IPDTLinkView data = (IPDTLinkView)fields;
            string retValue = string.Empty;

            // Clearing the selection stores an empty Type. ResetStandardFlag then matches that
            // empty string as a type on the next save.
            if (newValue == null)
            {
                retValue = string.Empty;
            }
            else
            {
                retValue = newValue.Name;
            }

            switch (enFieldID)
            {
                case FIELD_ID.TYPE:
                    data.Type = retValue;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region read data

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? enFieldID = type as FIELD_ID?;
            // Check object type for possible exception sources
            if (!enFieldID.HasValue || !(fields is IPDTLinkView))
            {
                throw new NotSupportedException();
            }

            IPDTLinkView data = (IPDTLinkView)fields;
            string retValue = string.Empty;

            // Ids without a text field return string.Empty. COMMENT or SQLVIEWTEXT return whatever
            // the model holds, which can be null.
            switch (enFieldID)
            {
                case FIELD_ID.COMMENT:
                    retValue = data.Comment;
                    break;
                case FIELD_ID.SQLVIEWTEXT:
                    retValue = data.Sqltext;
                    break;
                default:
                    break;
            }

            return retValue;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? enFieldID = type as FIELD_ID?;
            // Check object type for possible exception sources
            if (!enFieldID.HasValue || !(fields is IPDTLinkView))
            {
                throw new NotSupportedException();
            }

            // After validating the arguments, no field gets an image; null is returned for every
            // id.
            ImageSource image = null;

            return image;

        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? enFieldID = type as FIELD_ID?;
            // Check object type for possible exception sources
            if (!enFieldID.HasValue || !(fields is IPDTLinkView))
            {
                throw new NotSupportedException();
            }

            IPDTLinkView data = (IPDTLinkView)fields;
            // -1 is returned for fields without a known length, such as SQLVIEWTEXT. NAME and
            // COMMENT take their limits from the database column sizes.
            int retValue = -1;

            switch (enFieldID)
            {
                case FIELD_ID.NAME:
                    retValue = data.GetFieldInfo("NAME").ColumnSize;
                    break;
                case FIELD_ID.COMMENT:
                    retValue = data.GetFieldInfo("COMMENT").ColumnSize;
                    break;
                default:
                    retValue = -1;
                    break;
            }

            return retValue;


        }

        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? enFieldID = type as FIELD_ID?;
            // Check object type for possible exception sources
            if (!enFieldID.HasValue || !(fields is IPDTLinkView))
            {
                throw new NotSupportedException();
            }

            IPDTLinkView data = (IPDTLinkView)fields;
            bool retValue = false;

            // Only ACTIVEFLAG has a checkbox value. Every other id reads as false.
            switch (enFieldID)
            {
                case FIELD_ID.ACTIVEFLAG:
                    retValue = data.Active;
                    break;
                default:
                    break;
            }

            return retValue;

        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? enFieldID = type as FIELD_ID?;
            // Check object type for possible exception sources
            if (!enFieldID.HasValue || !(fields is IPDTLinkView))
            {
                throw new NotSupportedException();
            }

            IPDTLinkView data = (IPDTLinkView)fields;
            object retValue = null;

            // Returns the Type string itself, not a DataListElement. SetComboBoxValue, in
            // contrast, receives an element and stores only its Name.
            switch (enFieldID)
            {
                case FIELD_ID.TYPE:
                    retValue = data.Type;
                    break;
                default:
                    break;
            }

            return retValue;
        }

        #endregion

        #endregion
    }
}
