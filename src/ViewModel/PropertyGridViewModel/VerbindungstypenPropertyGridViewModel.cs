/*
 * Shows and edits one connection type record, chosen by name through FillPropertyGrid. The record
 * comes from LoadData. CreateProperies then builds the grid: a basic-settings group, an attributes
 * group unless IsImport is set, and a usage group. The basic-settings fields are identified by
 * FIELD_ID and read and written through the overridden Get and Set methods. SaveData updates the
 * record, SaveAs inserts a copy along with a folder and a connection set, and DeleteData removes
 * the record, its attributes, folder entries and favourites.
 */
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    ///   <para>
    /// ConnectiontypPropertyGridViewModel ist für die Verbinder
    /// </para>
    /// </summary>
    public class VerbindungstypenPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Felder
        #endregion

        #region properties

        /// <summary>
        /// The key handed to CreateTextBox and CreateComboBox. The Get and Set overrides below
        /// receive it back and switch on it to pick the field.
        /// </summary>
        private enum FIELD_ID
        {
            BESCHREIBUNGSTEXT,
            BESCHLAG
        }

        /// <summary>
        /// The data list supplies the fitting choices in FillDefaultSettings. The favourites list
        /// is used by DeleteData.
        /// </summary>
        private IimosDataList _dataList;
        private IimosFavoriteList _favouriteList;

        protected ConnectionType _connectiontype;
        /// <summary>
        /// Created only when IsImport is false. SaveData and SaveAs skip it when it is null.
        /// </summary>
        private VerbinderTypMerkmalePropertyGridViewModel _groupMerkmale;
        /// <summary>
        /// Read in CreateProperies, so it must be set before FillPropertyGrid is called.
        /// </summary>
        public bool IsImport { get; set; }
        #endregion

        #region ctor

        public VerbindungstypenPropertyGridViewModel()
        {
            // TryResolve fills each field from the service locator when a registration exists.
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
        }

        #endregion

        #region init

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        #endregion

        #region Propertyoperations

        /// <inheritdoc />
        ///  <summary>
        ///    Überschriebene Methode in der abgeleiteten Klasse
        ///  </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;
            // Name is changed only when a record comes back. The attributes group later uses Name
            // to find its rows.
            _connectiontype = LoadData(name);
            if (_connectiontype != null)
                Name = _connectiontype.Name;

            CreateProperies();
        }

        /// <summary>
        /// The new entries are collected in a separate collection first. DestroyProperties then
        /// runs on the old set, and only after that is the new set assigned.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();


            GroupPropertyViewModel group1 = FillDefaultSettings();
            group1.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            properties.Add(group1);

            // During import the attributes group is left out, so _groupMerkmale keeps whatever
            // value it already had.
            if (!IsImport)
            {
                //Merkmale, aber nicht beim Import
                _groupMerkmale =
                    new VerbinderTypMerkmalePropertyGridViewModel(_sqlConnect, Name);
                _groupMerkmale.Label = Translate(10262, "Merkmale");
                _groupMerkmale.Image =
                    ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                        .STDAT_CONNECTOR_ATTRIBUTE);
                _groupMerkmale.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                    .NO_IMAGE);
                properties.Add(_groupMerkmale);

            }

            // The usage group goes last, after the basic settings and the attributes.
            AddDbUsedByGroup(properties, _connectiontype);

            DestroyProperties();
            //Neu in den PropertyGrid laden
            Properties = properties;
            // Both notifications are raised because the whole collection was replaced rather than
            // edited in place.
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();

            group.Label = Translate(19713, "Grundeinstellungen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);

            // With no record loaded, the group has only its label and image and no fields.
            if (_connectiontype != null)
            {
                // These elements become the fitting combobox items. SetComboBoxValue stores the
                // chosen element's Index.
                ObservableCollection<DataListElement> funcelems = _dataList.GetList(IMOSDATALIST_TYPE.FUNCELEMS);

                group.Properties.Add(CreateTextBox(10251, "Beschreibungstext", FIELD_ID.BESCHREIBUNGSTEXT, _connectiontype));
                group.Properties.Add(CreateComboBox(10282, "Beschlag", FIELD_ID.BESCHLAG, _connectiontype, funcelems));
                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        /// <summary>
        /// Returns DATA_WRITE_PROTECTED when the loaded record has its Sys flag set, otherwise
        /// NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            var status = ContentBaseItemViewModel.StatusFlags.NONE;

            if ((_connectiontype != null) && _connectiontype.Sys)
            {
                status = status | ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return status;
        }

        /// <summary>
        /// Daten aktualisieren und in DB abspeichern
        /// </summary>
        public void SaveData()
        {
            if (_connectiontype != null)
            {
                // CalcFlag is cleared on the record before it is written.
                _connectiontype.CalcFlag = false;

                //Texte Updaten
                if (_connectiontype.Update() > 0)
                {
                    if (_groupMerkmale != null)
                        _groupMerkmale.Update();
                }
            }
        }

        /// <summary>
        /// aktuelle Einstellungen unter neuen namen abspeichern
        /// </summary>
        /// <param name="newname">neuer Dateiname</param>
        /// <returns>True only when the insert added the connection type's row.</returns>
        public bool SaveAs(string newname)
        {
            bool result = false;
            if (_connectiontype != null)
            {
                // The in-memory record takes the new name before the insert, and keeps it even if
                // the insert adds no row.
                _connectiontype.Name = newname;
                _connectiontype.CalcFlag = false;

                // The attributes, the folder and the connection are created only when the insert
                // reports a row; otherwise nothing is written.
                if (_connectiontype.Insert() > 0)
                {
                    result = true;
                    if (_groupMerkmale != null)
                        _groupMerkmale.SaveAs(newname);

                    //unique key in Verbindungsformen
                    int keyInFolderId = -1;
                    ConnectionSetFolder folder = new ConnectionSetFolder(_sqlConnect);
                    folder.ReadEmptyFields();
                    folder.Name = _connectiontype.Name;
                    // The type's folder is placed under the root of the connection-set folder
                    // tree.
                    folder.ParentId = Folder.GetRootDirId(_sqlConnect,
                        Folder.GetFolderTableName(Folder.FolderTable.Connectionsets),
                        EnumShare.FolderItemType.Connector);
                    folder.Type = (int)EnumShare.FolderItemType.ConnectionType;
                    folder.Insert(ref keyInFolderId);

                    //Neue Verbindung in Tabelle schreiben
                    ConnectionSet conn = new ConnectionSet(_sqlConnect);
                    conn.ReadEmptyFields();
                    // The new connection set gets a generated unique name and points to the
                    // renamed type through Conntype.
                    conn.SetUniqueStandardName();
                    conn.Conntype = _connectiontype.Name;
                    conn.Insert();

                    // Files the new connection set as a child of the type's folder.
                    ConnectionSetFolder folderItem = new ConnectionSetFolder(_sqlConnect);
                    folderItem.ReadEmptyFields();
                    folderItem.Name = conn.Name;
                    folderItem.ParentId = keyInFolderId;
                    folderItem.Type = (int)EnumShare.FolderItemType.Connection;
                    folderItem.Insert();
                }
            }
            return result;
        }

        /// <summary>
        /// das aktuell bearbeitete Item aus der DB löschen
        /// </summary>
        /// <param name="itemName">Name des zu löschenden Items</param>
        public bool DeleteData(string itemName)
        {
            bool result = false;

            if (_connectiontype != null)
            {
                // This folder object carries only the name. Its Delete returns the names of the
                // removed folder items, and those names are then taken off the favourites.
                ConnectionSetFolder ConnectionSetFolder = new ConnectionSetFolder(_sqlConnect);
                ConnectionSetFolder.ReadEmptyFields();
                ConnectionSetFolder.Name = itemName;

                //Verbindung aus Datenbank löschen
                if (ConnectionType.Delete(_sqlConnect, itemName, false) >= 1)
                {
                    ConnTypeAttrCollection.Delete(_sqlConnect, itemName);

                    _favouriteList.RemoveFavourite(EnumShare.FavoriteListType.CONNECTIONTYPES, itemName);
                    var folderItems = ConnectionSetFolder.Delete();
                    foreach (var folderItem in folderItems)
                    {
                        _favouriteList.RemoveFavourite(EnumShare.FavoriteListType.CONN_GROUP_FOLDERS, folderItem);
                    }
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Daten löschen
        /// </summary>
        /// <param name="name"></param>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                ConnectionType.Delete(sqlConnect, name, temporary);
            }
        }

        /// <summary>
        /// Creates and caches an empty record when none is loaded, so the caller always gets a
        /// non-null object.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_connectiontype == null)
            {
                _connectiontype = new ConnectionType(_sqlConnect);
                _connectiontype.ReadEmptyFields();
            }

            return _connectiontype;
        }

        /// <summary>
        /// Virtual so a derived grid can load differently. The result of Read is not checked, and
        /// the new object is returned either way.
        /// </summary>
        public virtual ConnectionType LoadData(string Name)
        {
            ConnectionType connectiontype = new ConnectionType(_sqlConnect);
            connectiontype.Read(Name);
            return connectiontype;
        }
        #endregion

        #region necessary overrides

        /// <summary>
        /// Throws NotSupportedException when the key is not a FIELD_ID or the data is not a
        /// ConnectionType. Only BESCHREIBUNGSTEXT yields text; any other field gives an empty
        /// string.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            string value = string.Empty;

            if (!(type is FIELD_ID typeFieldType) || !(fields is ConnectionType))
            {
                throw new System.NotSupportedException();
            }

            var connectType = (ConnectionType)fields;

            var fieldId = (FIELD_ID)typeFieldType;
            switch (fieldId)
            {
                case FIELD_ID.BESCHREIBUNGSTEXT:
                    value = _connectiontype.Text_Short;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Returns the record's Funcelem for BESCHLAG and null for any other field, after the same
        /// argument check.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            object value = null;

            if (!(type is FIELD_ID typeFieldType) || !(fields is ConnectionType))
            {
                throw new System.NotSupportedException();
            }

            var connectType = (ConnectionType)fields;

            var fieldId = (FIELD_ID)typeFieldType;
            switch (fieldId)
            {
                case FIELD_ID.BESCHLAG:
                    value = connectType.Funcelem;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Supplies each field's row icon. A field with no case here gets null.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            ImageSource content = null;

            if (!(type is FIELD_ID typeFieldType) || !(fields is ConnectionType))
            {
                throw new System.NotSupportedException();
            }

            var fieldId = (FIELD_ID)typeFieldType;
            switch (fieldId)
            {
                case FIELD_ID.BESCHREIBUNGSTEXT:
                    content = ResourceHelper.GetImageSourceFromConstantResource(
                        ImageResources.STDAT_CONNTYPE_BESCHREIBUNGSTEXT);
                    break;
                case FIELD_ID.BESCHLAG:
                    content = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNTYPE_FUNCELEM);
                    break;
            }

            return content;
        }

        /// <summary>
        /// The description's limit is the TEXT_SHORT column size. Every other field returns -1.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID typeFieldType) || !(fields is ConnectionType))
            {
                throw new System.NotSupportedException();
            }

            var connectType = (ConnectionType)fields;

            int size = -1;
            var fieldId = (FIELD_ID)typeFieldType;
            switch (fieldId)
            {
                case FIELD_ID.BESCHREIBUNGSTEXT:
                    size = connectType.GetFieldInfo("TEXT_SHORT").ColumnSize;
                    break;
            }

            return size;
        }

        /// <summary>
        /// Changes only the in-memory record; nothing reaches the database until SaveData or
        /// SaveAs.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (!(type is FIELD_ID typeFieldType) || !(fields is ConnectionType))
            {
                throw new System.NotSupportedException();
            }

            var connectType = (ConnectionType)fields;

            var fieldId = (FIELD_ID)typeFieldType;
            switch (fieldId)
            {
                case FIELD_ID.BESCHREIBUNGSTEXT:
                    connectType.Text_Short = (string)newValue;
                    break;
            }
        }

        /// <summary>
        /// Stores the element's Index into Funcelem, which matches the data list's FUNCELEMS
        /// entries.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            if (!(type is FIELD_ID typeFieldType))
            {
                throw new System.NotSupportedException();
            }

            if (!(fields is ConnectionType connectType))
            {
                throw new System.NotSupportedException();
            }

            var fieldId = (FIELD_ID)typeFieldType;
            switch (fieldId)
            {
                case FIELD_ID.BESCHLAG:
                    connectType.Funcelem = newValue.Index;
                    break;
            }
        }

        /// <summary>
        /// Only checks its arguments and changes nothing. The grid built here contains no checkbox
        /// fields.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            if (!(type is FIELD_ID) || !(fields is IMaterial))
            {
                throw new System.NotSupportedException();
            }
        }




        #endregion
    }
}
