/*
 * Drives a property grid for one connection set record: it loads the set by name, reads the
 * connector tree rows and selected attribute rows stored under that name, and builds groups of
 * property view models from them. Grid controls read and write values through the overridden
 * Get/Set methods, which route on the runtime type of the record passed in (connector tree row,
 * type attribute or the set itself) and on a FIELD_ID. FillPropertyGrid must run first, because it
 * loads _connectionset and fills the collections that SaveData and SaveAs later walk and write
 * back. Every save and delete path ends by resetting the connection cache timestamp through the
 * API interface. The IsImport flag replaces the accessory connector groups with a single
 * main-connector combo box and leaves out the attribute group.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EnumShare;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using WPFFramework.Services;
using System.IO;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Supplies the connection-set data, the group layout and the field accessors that
    /// BasePropertyGridViewModel uses to show and edit a set.
    /// </summary>
    public class VerbindersetsPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Tags which field a control is bound to: CONNECTOR for the connector ID of a tree row,
        /// ATTRIBUTE_GROUP for attribute values and CONNCOUNT for the usage count of the set. Every
        /// accessor below casts its generic T to FIELD_ID?, and most of them throw
        /// NotSupportedException when T is not one.
        /// </summary>
        private enum FIELD_ID { CONNECTOR, ATTRIBUTE_GROUP, CONNCOUNT }

        // Flag um zu unterscheiden ob die PropertyGrid für einen Import gefüllt wird.
        // Dabei sollen nur Verbinder aber keine Zubehörverbinder, Merkmale und Sachnummer angezeigt werden.
        public bool IsImport { get; set; }

        /// <summary>
        /// Both services are looked up once in the constructor. DeleteData uses the favourite list
        /// and the BOOLEAN attribute case uses the data list without looking them up again.
        /// </summary>
        private IimosFavoriteList _favouriteList = null;
        private IimosDataList _dataList = null;
        /// <summary>
        /// Holds the set being edited. It is replaced on every FillPropertyGrid, and the save,
        /// delete and status methods do nothing with it while it is null.
        /// </summary>
        protected ConnectionSet _connectionset = null;

        /// <summary>
        /// Remembers the favourite combo box that last started a navigation request in
        /// comboBoxPropertyViewModel_OnButtonClick.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _currentFavorite = null;

        /// <summary>
        /// Holds a plain group with one combo box in import mode, the accessory group view model
        /// otherwise, or null when no tree rows could be read.
        /// </summary>
        private BasePropertyViewModel _groupConnectors = null;

        private GroupPropertyViewModel _groupDefaultSettings = null;
        /// <summary>
        /// The read-only usage-count control from FillDefaultSettings. Its button sets the count to
        /// 0, and Deinitialize removes that button handler.
        /// </summary>
        private TextBoxWithButtonPropertyViewModel _connCountControlViewModel = null;

        /// <summary>
        /// Created only by a non-import CreateProperties, so GetDataChanged and SaveData check it
        /// for null before using it.
        /// </summary>
        private VerbindersetsMerkmalePropertyGridViewModel _groupAttributes = null;

        /// <summary>
        /// Tree rows of the current set, selected by NAME in CreateProperties. The connector group
        /// binds to these rows.
        /// </summary>
        private ObservableCollection<IConnSelTree> _acl_ConnSelTree = null;
        /// <summary>
        /// Selected attribute values of the current set. The setters add, change and remove entries
        /// here in memory only. SaveData and SaveAs write the entries that have a non-empty value.
        /// </summary>
        private ObservableCollection<IConnSelAttr> _acl_ConnSelAttr = null;
        /// <summary>
        /// Attribute definitions for the set's connection type, handed to the attribute group.
        /// </summary>
        private ObservableCollection<IConnTypeAttr> _acl_ConnTypeAttr = null;


        /// <summary>
        /// Disposed and replaced each time FillGroupProperty_Connectors builds a new accessory
        /// group, so only one instance stays alive.
        /// </summary>
        private ZubehorVerbinderGruppenPropertyGridViewModel _groupZubehor = null;

        /// <summary>
        /// Folder for connector photos, taken from the CONNECTOR_PATH setting and always ending in
        /// a backslash once set. GetImage puts it in front of the photo file name.
        /// </summary>
        private string _str_ConnImgPath = null;
        /// <summary>
        /// Cache of every connection attribute definition, loaded on the first call to GetConnAttr
        /// and kept for the life of this instance.
        /// </summary>
        private IConnAttr[] _connAttrArray = null;

        public VerbindersetsPropertyGridViewModel()
        {
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
        }

        /// <summary>
        /// Removes the button handler that FillDefaultSettings attached, so that the count control
        /// no longer calls into this view model after teardown.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_connCountControlViewModel != null)
            {
                _connCountControlViewModel.OnButtonClick -= _connCountControlViewModel_OnButtonClick;
            }

            base.Deinitialize();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Ändere den Timestamp für den Verbindungssetscache von default 1.1.2001 auf jetzt.
        /// </summary>
        /// <returns></returns>
        protected static Int32? ResetConnectionCacheResultDbCache()
        {
            // Stays null when the API interface is not registered or resolves to null. Otherwise
            // it holds what the API returns for the cache reset.
            Int32? result = null;
            IimosAPIInterface imosInterface;
            if (ServiceLocator.TryResolve<IimosAPIInterface>(out imosInterface))
            {
                // The reset runs only when this check passes for a non-null interface. The message
                // is the error text for the case where the check fails.
                if (imosLogging.CheckBool(imosInterface != null, CoderE.WPFFramework_C, SeverityE.ERROR, "VerbindersetsPropertyGridViewModel.ResetConnectionCacheResultDbCache(): imosInterface == null"))
                {
                    result = imosInterface.ResetConnectionCacheResultDbCache();
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the set by name into a new ConnectionSet on the shared connection.
        /// FillPropertyGrid replaces _connectionset with the result, and subclasses may override
        /// where the data comes from.
        /// </summary>
        public virtual ConnectionSet LoadData(string Name)
        {
            ConnectionSet retVal = new ConnectionSet(_sqlConnect);
            retVal.Read(Name);

            return retVal;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // When nothing is loaded yet, an empty record is created and kept, so the base class
            // always receives a non-null item.
            if (_connectionset == null)
            {
                _connectionset = new ConnectionSet(_sqlConnect);
                _connectionset.ReadEmptyFields();
            }
            return _connectionset;
        }

        protected override Boolean GetDataChanged()
        {
            Boolean retVal = base.GetDataChanged();

            // Changes inside the attribute and accessory groups count only when both groups exist,
            // which is the case only after a non-import CreateProperties. In import mode only the
            // base flag decides.
            if (_groupZubehor != null && _groupAttributes != null)
            {
                retVal = retVal || _groupAttributes.DataChanged || _groupZubehor.DataChanged;
            }

            return retVal;
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // A set with Sys set is reported as write protected. With no set loaded the result is
            // NONE.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_connectionset != null)
            {
                if (_connectionset.Sys)
                {
                    retVal |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }
            return retVal;
        }

        public void SaveData()
        {
            if (_connectionset != null)
            {
                _connectionset.CalcFlag = false;
                // Child rows are rewritten only when Update reports at least one changed row. The
                // steps are: delete all tree and attribute rows for this.Name, let the accessory
                // group write its rows again, then insert every attribute row that has a value.
                if (_connectionset.Update() > 0)
                {
                    // this.Name was copied from the set's name in CreateProperties, so these
                    // deletes hit the rows that were loaded.
                    ConnSelTreeCollection.Delete(_sqlConnect, this.Name);
                    ConnSelAttrCollection.Delete(_sqlConnect, this.Name);

                    // Angezeigte Zubehörverbindergruppen aktualisieren.
                    _groupZubehor.Update();

                    // Rows with an empty Connvalue are not inserted again. Since all rows were
                    // deleted just before, clearing a value in the grid removes that attribute
                    // from the database.
                    foreach (ConnSelAttr csa in _acl_ConnSelAttr)
                    {
                        csa.CalcFlag = false;
                        if (!String.IsNullOrEmpty(csa.Connvalue))
                        {
                            csa.Insert();
                        }
                    }
                }

                // Change tracking is reset and the cache is reset whether or not Update changed
                // any rows.
                if (_groupAttributes != null)
                {
                    _groupAttributes.ResetChanged();
                }

                this.DataChanged = false;

                ResetConnectionCacheResultDbCache();
            }
        }

        /// <summary>
        /// Speichert die aktuellen Daten, mit der neuen Bezeichung als neuen Datensatz in der Datenbank.
        /// Die alten Datensätze bleiben erhhalten.
        /// </summary>
        /// <param name="newname"></param>
        public void SaveAs(String newname)
        {
            if (_connectionset != null)
            {
                // The set is renamed in memory and inserted as a new row. Nothing is deleted, so
                // the rows under the old name stay as they are.
                _connectionset.Name = newname;

                _connectionset.CalcFlag = false;

                _connectionset.Insert();

                // The accessory group writes its tree rows under the new name.
                _groupZubehor.SaveAs(newname);

                // Only rows with a value are renamed and inserted. Rows with an empty value keep
                // the old name and are not written.
                foreach (ConnSelAttr csa in _acl_ConnSelAttr)
                {
                    csa.CalcFlag = false;
                    if (!String.IsNullOrEmpty(csa.Connvalue))
                    {
                        csa.Name = newname;
                        csa.Insert();
                    }
                }

                if (_groupAttributes != null)
                {
                    _groupAttributes.ResetChanged();
                }

                this.DataChanged = false;

                ResetConnectionCacheResultDbCache();
            }
        }

        public Boolean DeleteData(string itemName)
        {
            // Deletes the rows stored under itemName, which need not be the loaded set. The call
            // is only made while some set is loaded. Attribute rows, tree rows and the favourite
            // entry are removed only when deleting the set itself affected at least one row. The
            // cache is reset in both cases.
            Boolean retVal = false;

            if (_connectionset != null)
            {
                if (ConnectionSet.Delete(_sqlConnect, itemName, false) > 0)
                {
                    ConnSelAttrCollection.Delete(_sqlConnect, itemName);
                    ConnSelTreeCollection.Delete(_sqlConnect, itemName);

                    _favouriteList.RemoveFavourite(FavoriteListType.CONNSET, itemName);

                    retVal = true;
                }

                ResetConnectionCacheResultDbCache();
            }

            return retVal;
        }

        /// <summary>
        /// Löschen einer Verbindungssets
        /// </summary>
        /// <param name="sqlConnect"></param>
        /// <param name="name"></param>
        /// <param name="temporary">Ist das VerbindersetZ temporär, müssen für die Bestätigungsmeldung Änderungen im</param>
        public static void DeleteData(ISQLConnect sqlConnect, string name, Boolean temporary)
        {
            // An empty or null name does nothing. Otherwise child rows are deleted before the set
            // row, the results are not checked, and the temporary flag is passed through to the
            // set delete.
            if (!String.IsNullOrEmpty(name))
            {
                ConnSelAttrCollection.Delete(sqlConnect, name);
                ConnSelTreeCollection.Delete(sqlConnect, name);
                ConnectionSet.Delete(sqlConnect, name, temporary);

                ResetConnectionCacheResultDbCache();
            }
        }

        public override void FillPropertyGrid(string name)
        {
            // The change flag is cleared before reloading, so any earlier unsaved edits are
            // dropped without notice.
            if (this.DataChanged)
            {
                this.DataChanged = false;
            }

            // Reloads the set, then rebuilds every group from the fresh rows.
            _connectionset = LoadData(name);

            CreateProperties();

            Image1 = null;

            // The preview shows the photo of the first tree row's connector. With no tree rows, or
            // with no photo found by GetImage, Image2 is null.
            if (_acl_ConnSelTree.Count > 0)
            {
                Image2 = GetImage<FIELD_ID>(_acl_ConnSelTree[0], FIELD_ID.CONNECTOR);
            }
            else
            {
                Image2 = null;
            }
        }

        /// <summary>
        /// Setzt die Verwendungshäufigkeit auf 0
        /// </summary>
        void _connCountControlViewModel_OnButtonClick(object sender, EventArgs e)
        {
            // The count is written only when it is not already 0, so a click on a zero count
            // leaves the control unchanged. SetStringValue turns "0" into Conncount = 0 through
            // the ConnectionSet branch, and RefreshValue shows the new value before the control is
            // marked as changed.
            if (_connectionset.Conncount != 0)
            {
                SetStringValue(_connectionset, FIELD_ID.CONNCOUNT, "0");
                _connCountControlViewModel.RefreshValue();
                _connCountControlViewModel.IsChanged = true;
            }
        }

        public void CreateProperties()
        {
            // Without a loaded set the grid keeps its current properties.
            if (_connectionset == null)
            {
                return;
            }

            // Name must be set first, because the three queries below filter on it.
            this.Name = _connectionset.Name;

            // Fetches all tree rows whose NAME equals the set name.
            _acl_ConnSelTree = new ConnSelTreeCollection(_sqlConnect).GetimosDataCollection(new WhereTemplate()
            {
                ID = "NAME",
                condition = WhereCondition.Equal,
                Value = this.Name
            });

            // If either row query returns null, the method stops here and leaves the old
            // Properties in place.
            if (_acl_ConnSelTree == null)
            {
                return;
            }

            _acl_ConnSelAttr = new ConnSelAttrCollection(_sqlConnect).GetAccumulatedImosDataCollection(new WhereTemplate()
            {
                ID = "NAME",
                condition = WhereCondition.Equal,
                Value = this.Name
            });

            if (_acl_ConnSelAttr == null)
            {
                return;
            }

            // Attribute definitions belong to the connection type, not to the set, so they are
            // looked up by Conntype.
            _acl_ConnTypeAttr = new ConnTypeAttrCollection(_sqlConnect).GetimosDataCollection(_connectionset.Conntype);

            IimosAPIInterface api = null;
            ServiceLocator.TryResolve<IimosAPIInterface>(out api);
            if (api != null)
            {
                // When the API is not available, the path keeps the value from an earlier call.
                api.GetImosEnvSetting("CONNECTOR_PATH", out _str_ConnImgPath);
            }
            // Ensures a trailing separator so that GetImage can append a file name directly. For
            // example "Img" becomes "Img\", while "Img\" stays the same.
            if (!String.IsNullOrEmpty(_str_ConnImgPath) && !_str_ConnImgPath.EndsWith("\\"))
            {
                _str_ConnImgPath = _str_ConnImgPath + "\\";
            }

            // Groups are added in a fixed order: basic settings, connectors, attributes (only
            // outside import mode), then whatever AddDbUsedByGroup adds for the set.
            ObservableCollection<BasePropertyViewModel> propTotal = new ObservableCollection<BasePropertyViewModel>();

            // Group: Grundeinstellungen
            _groupDefaultSettings = FillDefaultSettings();
            propTotal.Add(_groupDefaultSettings);

            // Group: Verbinder
            _groupConnectors = FillGroupProperty_Connectors();

            propTotal.Add(_groupConnectors);

            if (!IsImport)
            {
                // Group: Merkmale
                _groupAttributes = new VerbindersetsMerkmalePropertyGridViewModel(_sqlConnect, this.Name, _connectionset, _acl_ConnSelAttr, _acl_ConnTypeAttr);
                _groupAttributes.Label = Translate(4116, "Merkmale");
                _groupAttributes.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNSET_ATTRIBUTES_ATTRIBUTE);
                _groupAttributes.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCHARACTERISTIC_16);
                // Builds the attribute rows from the set, the selected values and the type
                // definitions handed to the constructor.
                _groupAttributes.FillAttributes();
                propTotal.Add(_groupAttributes);
            }

            AddDbUsedByGroup(propTotal, _connectionset);

            // The old properties are destroyed before the new collection is assigned, and both
            // change notifications are raised afterwards so the view rebinds to the new groups.
            base.DestroyProperties();
            this.Properties = propTotal;

            OnPropertyChanged(() => this.Properties);

            OnPropertyChanged(() => PropertyGridVisible);
        }

        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel grpDefaultSettings = new GroupPropertyViewModel();
            grpDefaultSettings.Label = Translate(19713, "Grundeinstellungen");
            grpDefaultSettings.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);

            // The usage-count control is added only when a set is loaded. Otherwise the group
            // stays empty.
            if (_connectionset != null)
            {
                // Verwendungshäufigkeit
                _connCountControlViewModel = CreateTextBoxWithButton(19823, "Verwendungshäufigkeit", FIELD_ID.CONNCOUNT, _connectionset);
                // Each call attaches the handler to the newly created control. Deinitialize
                // detaches it from the control that is current at that time.
                _connCountControlViewModel.OnButtonClick += _connCountControlViewModel_OnButtonClick;
                // The text box is disabled, so the count can only be changed through the "0"
                // button.
                _connCountControlViewModel.TextBoxEnabled = false;
                _connCountControlViewModel.ButtonText = "0";
                grpDefaultSettings.Properties.Add(_connCountControlViewModel);

                grpDefaultSettings.Properties.Add(new EmptyPropertyViewModel());
            }

            return grpDefaultSettings;
        }

        /// <summary>
        /// Anzeige von Normverbindern, die mehrfach ausgewählt werden können.
        /// </summary>
        private BasePropertyViewModel FillGroupProperty_Connectors()
        {
            // Only in import mode does grp start out as a plain group. With tree rows, import mode
            // binds a single main-connector combo box to the first row, and normal mode wraps all
            // rows in a new accessory group. With an empty row collection, import mode first
            // appends a new empty row named after the set so the combo box has something to edit,
            // and normal mode builds the accessory group over the empty collection. A null
            // collection returns the empty import group or null.
            BasePropertyViewModel grp = null;

            if (IsImport)
            {
                grp = new GroupPropertyViewModel();
                grp.Label = Translate(1276, "Verbinder");
            }

            if (_acl_ConnSelTree != null && _acl_ConnSelTree.Count > 0)
            {
                if (grp != null && grp is GroupPropertyViewModel)
                {
                    ConnSelTree cst = _acl_ConnSelTree.ElementAt(0) as ConnSelTree;
                    FavoriteComboBoxPropertyViewModel fcbpVMm = CreateFavoriteEditableComboBox(10036 /* Verbinder */, "Hauptverbinder", FIELD_ID.CONNECTOR, cst, FavoriteListType.CONNECTOR);
                    (grp as GroupPropertyViewModel).Properties.Add(fcbpVMm);
                }
                else
                {
                    if (_groupZubehor != null)
                    {
                        _groupZubehor.Dispose();
                    }
                    grp = _groupZubehor = new ZubehorVerbinderGruppenPropertyGridViewModel(Name, _str_ConnImgPath, _acl_ConnSelTree);
                }
            }
            else if (_acl_ConnSelTree != null)
            {
                if (grp != null && grp is GroupPropertyViewModel)
                {
                    // The new row exists only in memory until the set is saved.
                    ConnSelTree childNode = new ConnSelTree(_sqlConnect);
                    childNode.ReadEmptyFields();
                    childNode.Name = Name;
                    _acl_ConnSelTree.Add(childNode);
                    FavoriteComboBoxPropertyViewModel fcbpVMm = CreateFavoriteEditableComboBox(10036 /* Verbinder */, "Hauptverbinder", FIELD_ID.CONNECTOR, childNode, FavoriteListType.CONNECTOR);
                    (grp as GroupPropertyViewModel).Properties.Add(fcbpVMm);
                }
                else
                {
                    if (_groupZubehor != null)
                    {
                        _groupZubehor.Dispose();
                    }
                    grp = _groupZubehor = new ZubehorVerbinderGruppenPropertyGridViewModel(Name, _str_ConnImgPath, _acl_ConnSelTree);
                }
            }

            return grp;
        }

        private void AddConnTypeAttributeControls()
        {
            // Adds one control for each type attribute of the set's Conntype that is not hidden.
            // The controls go into _groupAttributes, so that group must already exist.
            ConnTypeAttrCollection ctaColl = new ConnTypeAttrCollection(_sqlConnect);
            foreach (IConnTypeAttr cta in ctaColl.GetimosDataCollection(new WhereTemplate()
            {
                ID = "NAME",
                condition = WhereCondition.Equal,
                Value = _connectionset.Conntype
            }))
            {
                if (!cta.Hidden)
                {
                    AddAttribute(cta.Attribute, cta);
                }
            }
        }

        private IConnAttr GetConnAttr(string str_Attribute)
        {
            IConnAttr connAttr = null;

            // A null name returns null without loading the cache. Otherwise the definition whose
            // Attribute matches exactly (case-sensitive) is returned, or null when none matches.
            if (str_Attribute != null)
            {
                if (_connAttrArray == null)
                {
                    _connAttrArray = ConnAttrCollection.GetStaticImosDataCollection(_sqlConnect).ToArray();
                }

                connAttr = _connAttrArray.FirstOrDefault(item => item.Attribute.Equals(str_Attribute));
            }

            return connAttr;
        }

        private void AddAttribute(String str_Attribute, IimosData dbAttrItem)
        {
            // Attributes without a definition get no control. The definition's data type chooses
            // the control, and unknown types are skipped by the default branch.
            IConnAttr iAttrItem = GetConnAttr(str_Attribute);
            if (iAttrItem != null)
            {
                    switch ((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType)
                {
                    default:
                        break;

                    case ConnAttr.CONNATTR_DATATYPE_ENUM.CHAR:
                        {
                            TextBoxPropertyViewModel italVMm = CreateTextBox(iAttrItem.Msgnum, str_Attribute, FIELD_ID.ATTRIBUTE_GROUP, dbAttrItem);
                            // When creating the control fails, the failure is logged and the inner
                            // break leaves the switch, so nothing is added.
                            if (!imosLogging.CheckBool(italVMm != null, CoderE.WPFFramework_C, SeverityE.ERROR, "VerbindersetsPropertyGridViewModel.AddAttribute(string, IimosData): Can't create control for e_DataType = " + ((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType).ToString()))
                            {
                                break;
                            }
                            AddAttributeControl(italVMm);

                        }
                        break;

                    case ConnAttr.CONNATTR_DATATYPE_ENUM.BOOLEAN:
                        {
                            // Boolean attributes are chosen from the shared BOOL list of the data
                            // list service.
                            ObservableCollection<DataListElement> olistY = _dataList.GetList(IMOSDATALIST_TYPE.BOOL);
                            ComboBoxPropertyViewModel propCmpItalVMm = CreateComboBox(iAttrItem.Msgnum, str_Attribute, FIELD_ID.ATTRIBUTE_GROUP, dbAttrItem, olistY);
                            if (!imosLogging.CheckBool(propCmpItalVMm != null, CoderE.WPFFramework_C, SeverityE.ERROR, "VerbindersetsPropertyGridViewModel.AddAttribute(string, IimosData): Can't create control for e_DataType = " + ((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType).ToString()))
                            {
                                break;
                            }
                            AddAttributeControl(propCmpItalVMm);
                        }
                        break;

                    case ConnAttr.CONNATTR_DATATYPE_ENUM.INTEGER:
                    case ConnAttr.CONNATTR_DATATYPE_ENUM.NUMBER:
                        {
                            NumTextBoxPropertyViewModel numtalVMm = CreateNumTextBox(iAttrItem.Msgnum, str_Attribute, FIELD_ID.ATTRIBUTE_GROUP, dbAttrItem, NumBasePropertyViewModel.CONV_TYPE.INT);
                            if (!imosLogging.CheckBool(numtalVMm != null, CoderE.WPFFramework_C, SeverityE.ERROR, "VerbindersetsPropertyGridViewModel.AddAttribute(string, IimosData): Can't create control for e_DataType = " + ((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType).ToString()))
                            {
                                break;
                            }
                            // INTEGER and NUMBER share the INT conversion, but only INTEGER is
                            // marked as integer. Empty input is allowed, and the value separators
                            // are the same ones that formula calculation uses.
                            numtalVMm.IsInteger = (((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType) == ConnAttr.CONNATTR_DATATYPE_ENUM.INTEGER);
                            numtalVMm.IsEmptyValueValid = true;
                            numtalVMm.SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                            AddAttributeControl(numtalVMm);
                        }
                        break;

                    case ConnAttr.CONNATTR_DATATYPE_ENUM.CHECKLISTBOX:
                        {
                            // Verbindungswertumsetzung
                            ConnAttrValueTransCollection vtcol = new ConnAttrValueTransCollection(_sqlConnect);
                            ObservableCollection<IConnAttrValueTrans> retgetimosDataCollection = vtcol.GetimosDataCollection(str_Attribute);

                            // Wert --> Bezeichnung + Wert
                            // Bezeichnung ist ggf. übersetzt.
                            ObservableCollection<DataListElement> listy = new ObservableCollection<DataListElement>();
                            // Index keeps the query order, while the list shown is sorted by
                            // translated name. For example, value "A" translated as "Zeta" gets
                            // index 1 and value "B" translated as "Alpha" gets index 2; after
                            // sorting, "Alpha" appears first but still carries key "B" and index
                            // 2.
                            Int32 indx = 1;
                            foreach (ConnAttrValueTrans cavt in retgetimosDataCollection)
                            {
                                string translatedName = Translate(cavt.Msgnum, cavt.Connvalue);

                                DataListElement dataListslement = new DataListElement();
                                dataListslement.Name = translatedName;
                                dataListslement.Key = cavt.Connvalue;
                                dataListslement.Index = indx++;

                                listy.Add(dataListslement);
                            }

                            // Bezeichnung sortieren.
                            ObservableCollection<DataListElement> olistS = new ObservableCollection<DataListElement>(listy.OrderBy(item => item.Name));

                            ComboBoxPropertyViewModel propCmpItabVMm = CreateComboBox(iAttrItem.Msgnum, str_Attribute, FIELD_ID.ATTRIBUTE_GROUP, dbAttrItem, olistS);
                            if (!imosLogging.CheckBool(propCmpItabVMm != null, CoderE.WPFFramework_C, SeverityE.ERROR, "VerbindersetsPropertyGridViewModel.AddAttribute(string, IimosData): Can't create control for e_DataType = " + ((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType).ToString()))
                            {
                                break;
                            }
                            AddAttributeControl(propCmpItabVMm);
                        }
                        break;

                    case ConnAttr.CONNATTR_DATATYPE_ENUM.DOUBLE:
                        {
                            NumTextBoxPropertyViewModel numtalVM = CreateNumTextBox(iAttrItem.Msgnum, str_Attribute, FIELD_ID.ATTRIBUTE_GROUP, dbAttrItem, NumBasePropertyViewModel.CONV_TYPE.DOUBLE);
                            if (!imosLogging.CheckBool(numtalVM != null, CoderE.WPFFramework_C, SeverityE.ERROR, "VerbindersetsPropertyGridViewModel.AddAttribute(string, IimosData): Can't create control for e_DataType = " + ((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType).ToString()))
                            {
                                break;
                            }
                            numtalVM.IsEmptyValueValid = true;
                            numtalVM.SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                            AddAttributeControl(numtalVM);
                        }
                        break;

                    case ConnAttr.CONNATTR_DATATYPE_ENUM.DATETIME:
                        {
                            // Date-time attributes accept both a date and a time.
                            DateTimePickerPropertyViewModel dtpVM = CreateDateTimePicker(iAttrItem.Msgnum, str_Attribute, FIELD_ID.ATTRIBUTE_GROUP, dbAttrItem, DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time);
                            if (!imosLogging.CheckBool(dtpVM != null, CoderE.WPFFramework_C, SeverityE.ERROR, "VerbindersetsPropertyGridViewModel.AddAttribute(string, IimosData): Can't create control for e_DataType = " + ((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType).ToString()))
                            {
                                break;
                            }
                            AddAttributeControl(dtpVM);
                        }
                        break;

                    case ConnAttr.CONNATTR_DATATYPE_ENUM.VARCHAR2:
                        {
                            // VARCHAR2 uses the DOUBLE conversion. LISTBOX and VARCHAR2TRANS below
                            // use INT. Both allow empty input and the shared separators.
                            NumVarTextBoxPropertyViewModel nvtalVM = CreateNumVarTextBox(iAttrItem.Msgnum, str_Attribute, FIELD_ID.ATTRIBUTE_GROUP, dbAttrItem, NumBasePropertyViewModel.CONV_TYPE.DOUBLE);
                            if (!imosLogging.CheckBool(nvtalVM != null, CoderE.WPFFramework_C, SeverityE.ERROR, "VerbindersetsPropertyGridViewModel.AddAttribute(string, IimosData): Can't create control for e_DataType = " + ((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType).ToString()))
                            {
                                break;
                            }
                            nvtalVM.IsEmptyValueValid = true;
                            nvtalVM.SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                            AddAttributeControl(nvtalVM);
                        }
                        break;

                    case ConnAttr.CONNATTR_DATATYPE_ENUM.LISTBOX:
                    case ConnAttr.CONNATTR_DATATYPE_ENUM.VARCHAR2TRANS:
                        {
                            NumVarTextBoxPropertyViewModel nvtalVM = CreateNumVarTextBox(iAttrItem.Msgnum, str_Attribute, FIELD_ID.ATTRIBUTE_GROUP, dbAttrItem, NumBasePropertyViewModel.CONV_TYPE.INT);
                            if (!imosLogging.CheckBool(nvtalVM != null, CoderE.WPFFramework_C, SeverityE.ERROR, "VerbindersetsPropertyGridViewModel.AddAttribute(string, IimosData): Can't create control for e_DataType = " + ((ConnAttr.CONNATTR_DATATYPE_ENUM)iAttrItem.DataType).ToString()))
                            {
                                break;
                            }
                            nvtalVM.IsEmptyValueValid = true;
                            nvtalVM.SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                            AddAttributeControl(nvtalVM);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Gives every attribute control the same image and appends it to the attribute group. The
        /// return value is always 1.
        /// </summary>
        private Int32 AddAttributeControl(BasePropertyViewModel newControl)
        {
            newControl.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNSET_ATTRIBUTES_ATTRIBUTE);
            _groupAttributes.Properties.Add(newControl);
            return 1;
        }

        /// <summary>
        /// Checks by exact label whether the attribute group already holds a control with that
        /// label.
        /// </summary>
        private Boolean HasAttributeControl(String str)
        {
            foreach (BasePropertyViewModel bp in _groupAttributes.Properties)
            {
                if (bp.Label == str)
                    return true;
            }

            return false;
        }

        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            // Only favourite combo boxes whose favourite type maps to an item type start
            // navigation, and only when a message broker exists.
            FavoriteComboBoxPropertyViewModel fcbpVMm = sender as FavoriteComboBoxPropertyViewModel;
            SelectedObjItemType? favoriteType = fcbpVMm != null ? HistoryTranslation.GetRight(fcbpVMm.FavoriteType) : null;
            if (fcbpVMm != null && favoriteType != null && _messageBroker != null)
            {
                String folderItem = String.Empty;
                if (!String.IsNullOrEmpty(fcbpVMm.Value))
                {
                    folderItem = fcbpVMm.Value;
                    // A value such as "#ABC" is sent as folder item "ABC".
                    if (folderItem[0] == '#')
                    {
                        // # am Anfang wegwerfen.
                        folderItem = folderItem.Substring(1);
                    }
                }
                _currentFavorite = fcbpVMm;

                // The combo box is passed as the callback handler, so the item chosen during
                // navigation can be written back to it.
                _messageBroker.TryReceive<ElementManagerControl.Services.Message.INavigateItemMessage>(new ElementManagerControl.Services.Message.NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = fcbpVMm,
                    CurrentType = favoriteType.Value,
                    FieldId = fcbpVMm.FieldId,
                    FolderItem = folderItem,
                    NewOne = true
                });
            }
        }

        private ConnSelAttr GetConnSelAttr(ConnTypeAttr cta)
        {
            // Returns the first selected value whose attribute name equals the definition's, or
            // null when none exists or nothing has been loaded.
            if (_acl_ConnSelAttr == null)
            {
                return null;
            }

            foreach (ConnSelAttr csa in _acl_ConnSelAttr)
            {
                if (csa.Attribute == cta.Attribute)
                {
                    return csa;
                }
            }

            return null;
        }

        private void AddNewConnSelAttr(ConnTypeAttr cta, string newValue)
        {
            // Creates an in-memory value row tied to the current set name and InOrder. It reaches
            // the database only through SaveData or SaveAs, and only if its value is not empty.
            ConnSelAttrItem csai = new ConnSelAttrItem(_sqlConnect);
            csai.ReadEmptyFields();
            csai.Name = _connectionset.Name;
            csai.Attribute = cta.Attribute;
            csai.Connvalue = newValue;
            csai.InOrder = _connectionset.InOrder;
            _acl_ConnSelAttr.Add(csai);
        }

        #region BaseDetailsPropertyGridViewModel methods

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Only a FIELD_ID with a tree row or a type attribute is accepted. Which FIELD_ID it
            // is does not matter here. A tree row yields its connector ID, and a type attribute
            // yields the matching selected value, or "" when there is none.
            if (!(type as FIELD_ID?).HasValue || (!(fields is IConnSelTree) && !(fields is ConnTypeAttr)))
            {
                throw new NotSupportedException();
            }

            if (fields is IConnSelTree)
            {
                IConnSelTree cst = (IConnSelTree)fields;
                if (cst != null)
                {
                    return cst.ChildID;
                }
            }
            else if (fields is ConnTypeAttr)
            {
                ConnTypeAttr cta = (ConnTypeAttr)fields;
                if (cta != null)
                {
                    ConnSelAttr csa = GetConnSelAttr(cta);
                    if (csa != null)
                    {
                        return csa.Connvalue;
                    }
                }
            }

            return "";
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // Works like GetComboBoxValue, but also accepts the set itself. For the set only
            // CONNCOUNT gives text; any other field yields an empty string.
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (!fieldID.HasValue || (!(fields is IConnSelTree) && !(fields is ConnTypeAttr) && !(fields is ConnectionSet)))
            {
                throw new NotSupportedException();
            }

            String strResult = String.Empty;

            if (fields is IConnSelTree)
            {
                IConnSelTree cst = (IConnSelTree)fields;
                if (cst != null)
                {
                    strResult = cst.ChildID;
                }
            }
            else if (fields is ConnTypeAttr)
            {
                ConnTypeAttr cta = (ConnTypeAttr)fields;
                if (cta != null)
                {
                    ConnSelAttr csa = GetConnSelAttr(cta);
                    if (csa != null)
                    {
                        strResult = csa.Connvalue;
                    }
                }
            }
            else if (fields is ConnectionSet)
            {
                if (fieldID.HasValue)
                {
                    switch (fieldID.Value)
                    {
                        case FIELD_ID.CONNCOUNT:
                            strResult = DataFieldConverter.ConvertToString(((ConnectionSet)fields).Conncount);
                            break;
                    }
                }
            }

            return strResult;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // Gives the column size of the edited database field, used as the input length limit.
            // ConnTypeAttr is tested before ConnSelAttr. For the set, CONNCOUNT yields 0, other
            // fields throw, and every other record type throws as well.
            int iRes = -1;

            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID.HasValue && fields is ConnTypeAttr)
            {
                ConnTypeAttr cta = (ConnTypeAttr)fields;
                if (cta != null)
                {
                    iRes = cta.GetFieldInfo("Connvalue").ColumnSize;
                }
            }
            else if (fieldID.HasValue && fields is ConnSelAttr)
            {
                ConnSelAttr csa = (ConnSelAttr)fields;
                if (csa != null)
                {
                    iRes = csa.GetFieldInfo("Connvalue").ColumnSize;
                }
            }
            else if (fieldID.HasValue && fields is ConnSelTree)
            {
                ConnSelTree cst = (ConnSelTree)fields;
                if (cst != null)
                {
                    iRes = cst.GetFieldInfo("ChildID").ColumnSize;
                }
            }
            else if (fieldID.HasValue && fields is ConnectionSet)
            {
                switch (fieldID.Value)
                {
                    case FIELD_ID.CONNCOUNT:
                        iRes = 0;
                        break;

                    default:
                        throw new NotSupportedException();
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            return iRes;
        }

        /// <summary>
        /// Blank values return null without a warning. A value that cannot be parsed returns null
        /// and logs a warning. Field IDs other than ATTRIBUTE_GROUP return null, and record types
        /// other than the two attribute interfaces throw.
        /// </summary>
        protected override DateTime? GetDateTimeValue<T>(IimosData fields, T type)
        {
            DateTime? result = null;

            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID.HasValue && fields is IConnTypeAttr)
            {
                IConnTypeAttr iCTA = (IConnTypeAttr)fields;

                if (fieldID.Value == FIELD_ID.ATTRIBUTE_GROUP)
                {
                    if (!String.IsNullOrWhiteSpace(iCTA.Connvalue) && !MerkmaleRowItemViewModel.ConvertDateTimeAttributeValue(iCTA.Connvalue, out result))
                    {
                        imosLogging.Log(CoderE.WPFFramework_C, SeverityE.WARN, String.Format("VerbindersetsPropertyGridViewModel.GetDateTimeValue<T>(IimosData, T): Can't parse string \"{0}\" for DateTime.", iCTA.Connvalue));
                    }
                }
            }
            else if (fieldID.HasValue && fields is IConnSelAttr)
            {
                IConnSelAttr iCSA = (IConnSelAttr)fields;

                if (fieldID.Value == FIELD_ID.ATTRIBUTE_GROUP)
                {
                    if (!String.IsNullOrWhiteSpace(iCSA.Connvalue) && !MerkmaleRowItemViewModel.ConvertDateTimeAttributeValue(iCSA.Connvalue, out result))
                    {
                        imosLogging.Log(CoderE.WPFFramework_C, SeverityE.WARN, String.Format("VerbindersetsPropertyGridViewModel.GetDateTimeValue<T>(IimosData, T): Can't parse string \"{0}\" for DateTime.", iCSA.Connvalue));
                    }
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            if (!(type as FIELD_ID?).HasValue || (!(fields is IConnSelTree) && !(fields is ConnTypeAttr)))
            {
                throw new NotSupportedException();
            }

            if (fields is IConnSelTree)
            {
                IConnSelTree cst = (IConnSelTree)fields;
                if (cst != null)
                {
                    // An empty key is ignored on a top-level row (ParentNum 0), so such a row
                    // keeps its connector ID. On a child row, for example one with ParentNum 1, an
                    // empty key clears the ID. After each change a message asks for any required
                    // accessory to be added.
                    if (!(String.IsNullOrEmpty(newValue.Key) && cst.ParentNum == 0))
                    {
                        cst.ChildID = newValue.Key;

                        // Prüfen ob ein nötiges Zubehör dabei ist. Wenn nicht, wird dieses ergänzt.
                        CheckForNecessaryAccessoryMessage msg = new CheckForNecessaryAccessoryMessage();
                        msg.ConnectorName = cst.ChildID;
                        _messageBroker.TryReceive<ICheckForNecessaryAccessoryMessage>(msg);
                    }
                }
            }
            else if (fields is ConnTypeAttr)
            {
                ConnTypeAttr cta = (ConnTypeAttr)fields;
                if (cta != null)
                {
                    ConnSelAttr csa = GetConnSelAttr(cta);
                    // No existing row means a new one is added, even with an empty key. An
                    // existing row gets the new key, or is removed when the key is empty. SaveData
                    // then either inserts or omits it.
                    if (csa == null)
                    {
                        AddNewConnSelAttr(cta, newValue.Key);
                    }
                    else if (!String.IsNullOrEmpty(newValue.Key))
                    {
                        csa.Connvalue = newValue.Key;
                    }
                    else
                    {
                        _acl_ConnSelAttr.Remove(csa);
                    }
                }
            }
        }

        protected override void SetStringValue<T>(IimosData fields, T type, String newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (!fieldID.HasValue || (!(fields is IConnSelTree) && !(fields is ConnTypeAttr) && !(fields is ConnectionSet)))
            {
                throw new NotSupportedException();
            }

            // Unlike the combo path, a tree row takes any text, including an empty one on a
            // top-level row. The accessory check follows in the same way.
            if (fields is IConnSelTree)
            {
                IConnSelTree cst = (IConnSelTree)fields;
                if (cst != null)
                {
                    cst.ChildID = newValue;

                    // Prüfen ob einbenötiges Zubehör dabei ist. Wenn nicht, wird dieses ergänzt.
                    CheckForNecessaryAccessoryMessage msg = new CheckForNecessaryAccessoryMessage();
                    msg.ConnectorName = cst.ChildID;
                    _messageBroker.TryReceive<ICheckForNecessaryAccessoryMessage>(msg);
                }
            }
            else if (fields is ConnTypeAttr)
            {
                ConnTypeAttr cta = (ConnTypeAttr)fields;
                if (cta != null)
                {
                    // Prüfen ob es verwertbares Merkmal gibt.
                    var connAttr = GetConnAttr(cta.Attribute);
                    if (connAttr != null)
                    {
                        // For VARCHAR2, LISTBOX and VARCHAR2TRANS attributes, non-empty text is
                        // run through formula calculation, and the calculated string is stored
                        // instead of the raw input.
                        switch ((ConnAttr.CONNATTR_DATATYPE_ENUM)connAttr.DataType)
                        {
                            case ConnAttr.CONNATTR_DATATYPE_ENUM.VARCHAR2:
                            case ConnAttr.CONNATTR_DATATYPE_ENUM.LISTBOX:
                            case ConnAttr.CONNATTR_DATATYPE_ENUM.VARCHAR2TRANS:
                                // Prüfen auf Formel.
                                if (!String.IsNullOrEmpty(newValue))
                                {
                                    newValue = CalculateFormulaString(newValue);
                                }
                                break;

                            default:
                                break;
                        }
                    }

                    // The same rule as in SetComboBoxValue applies: add when no row exists, update
                    // when there is a value, remove the row when the value is empty.
                    ConnSelAttr csa = GetConnSelAttr(cta);
                    if (csa == null)
                    {
                        AddNewConnSelAttr(cta, newValue);
                    }
                    else if (!String.IsNullOrEmpty(newValue))
                    {
                        csa.Connvalue = newValue;
                    }
                    else
                    {
                        _acl_ConnSelAttr.Remove(csa);
                    }
                }
            }
            else if (fields is ConnectionSet)
            {

                if (fieldID.HasValue)
                {
                    switch (fieldID.Value)
                    {
                        case FIELD_ID.CONNCOUNT:
                            Int32 iVal;
                            // Input is parsed with the invariant culture. For example "12" sets
                            // the count to 12, while "abc" leaves the count unchanged.
                            if (ViewModelBase.TryParseInvariantCulture(newValue, out iVal))
                            {
                                ((ConnectionSet)fields).Conncount = iVal;
                            }
                            break;
                    }
                }
            }
        }

        protected static string CalculateFormulaString(string value)
        {
            // Uses the same value separators that the numeric attribute controls are given, so
            // formulas split values the same way those controls do.
            String[] additionalSeparator = MerkmaleHelper.ConnAttrMerkmaleValueSeparators;
            return CalculateFormulaHelper.CalculateFormulaString(value, additionalSeparator);
        }

        protected override void SetDateTimeValue<T>(IimosData fields, T type, DateTime? newValue)
        {
            // The formatted date is written directly to the Connvalue of the record passed in, not
            // through _acl_ConnSelAttr. Field IDs other than ATTRIBUTE_GROUP are ignored, and
            // other record types throw.
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID.HasValue && fields is IConnTypeAttr)
            {
                IConnTypeAttr iCTA = (IConnTypeAttr)fields;

                if (fieldID.Value == FIELD_ID.ATTRIBUTE_GROUP)
                {
                    iCTA.Connvalue = MerkmaleRowItemViewModel.ConvertDateTimeAttributeValue(newValue);
                }
            }
            else if (fieldID.HasValue && fields is IConnSelAttr)
            {
                IConnSelAttr iCSA = (IConnSelAttr)fields;

                if (fieldID.Value == FIELD_ID.ATTRIBUTE_GROUP)
                {
                    iCSA.Connvalue = MerkmaleRowItemViewModel.ConvertDateTimeAttributeValue(newValue);
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            // Returns null for anything except a tree row that has a connector ID, a connector
            // description with a photo and an existing file.
            if (!fieldID.HasValue || !(fields is IConnSelTree))
            {
                return null;
            }

            IConnSelTree cstItem = fields as IConnSelTree;

            if (String.IsNullOrEmpty(cstItem.ChildID))
            {
                return null;
            }

            ConnDesc cd = new ConnDesc(_sqlConnect);
            // Looks up the connector description whose NAME equals the row's connector ID to get
            // its photo file name.
            cd.Read(new WhereTemplate()
            {
                ID = "NAME",
                condition = WhereCondition.Equal,
                Value = cstItem.ChildID
            });

            if (String.IsNullOrEmpty(cd.Photo))
            {
                return null;
            }

            // Volle Pfadangabe fiür Verbinder
            string conImgPath = _str_ConnImgPath + cd.Photo;

            if (!File.Exists(conImgPath))
            {
                return null;
            }

            BitmapImage bitmapImage = null;
            try
            {
                // Create source
                bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                // OnLoad reads the whole image into memory once it is decoded, so the file is not
                // held open afterwards. An exception while setting up the image is logged and
                // yields null.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.CreateOptions = BitmapCreateOptions.DelayCreation;
                bitmapImage.UriSource = new Uri(conImgPath);
                bitmapImage.EndInit();
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WPFFramework_C, ex, "VerbindersetsPropertyGridViewModel.GetImage<T>(IimosData, T): ");
                bitmapImage = null;
            }

            return bitmapImage;
        }

        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            // Returns null for every field.
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID.HasValue)
            {
            }
            return null;
        }
        #endregion BaseDetailsPropertyGridViewModel methods
    }
}
