/*
 * Presents one imported manufacturing item at a time (a material, surface, profile, order,
 * workgroup, connector or mapping principle) in a property grid where the user picks a replacement
 * database entry or, for an order, edits its fields. A caller hands the item to the matching
 * FillProperty method. That method stores the item and its current replacement name, sets a
 * database filter for board-type items, and calls CreateProperties with a mode from 0 to 6 to
 * rebuild the grid groups. The overridden GetStringValue, SetStringValue, GetComboBoxValue and
 * SetComboBoxValue serve the grid's fields, keyed by FIELD_ID. Quick-select picks and typed names
 * refill a list that compares the imported values with the database values. Callers read the
 * results back through the GetNew methods and the change-flag methods.
 */
namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    using System;
    using WPFFramework.Model.Production;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    using ElementManagerControl.HelperClassen;
    using ElementManagerControl.Services.Message;
    using ElementManagerControl.ViewModel.PropertyGridViewModel;
    using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

    using imos.Base;
    using imos.Data;
    using imos.Data.Model.Basisdaten;
    using imos.Data.Model.Connections;
    using imos.MVVMHelper;

    using WPFFramework.HelperClassen;
    using WPFFramework.Services;
    using WPFFramework.ViewModel;


    /// <summary>
    /// Mode numbers used with CreateProperties are 0 material, 1 surface, 2 profile, 3 order, 4
    /// workgroup, 5 connector and 6 mapping principle, and each FillProperty method passes its own.
    /// Per-mode fields set while an earlier item was shown stay set when another mode is displayed.
    /// So ResetDataChanged and GetDataChanged see every favorite combo created so far, not only the
    /// current mode's.
    /// </summary>
    public class ManufactoringImportDataPropertyGridViewModel : RenderDataPropertyGridViewModel
    {

        #region class FIELD_ID
        /// <summary>
        /// FIELD_ID ist ein Enum, die dazu dient die Felder einzeln abzuarbeiten beim Filtern und verändern
        /// der Werte.
        /// </summary>
        enum FIELD_ID
        {
            DESCRIPTION1,
            DESCRIPTION2,
            THK,
            MATERIAL,
            SURFACE,
            PROFILE,
            WORKGROUP,
            CONNECTOR,
            ORDER_COMM,
            ORDER_ITEMNUM,
            ORDER_CUSTOMER,
            ORDER_CLIENT,
            /// <summary>
            /// ORDER_PROGRAM is the 'Programm' text box and reads and writes the order's Series
            /// value.
            /// </summary>
            ORDER_PROGRAM,
            ORDER_EMPLOYEE,
            ORDER_TEXTSHORT,
            ORDER_TEXTLONG,
            ORDER_SHIPPING_DATE,
            ORDER_DELIVERY_DATE,
            /// <summary>
            /// ORDER_COLOUR1 to ORDER_COLOUR5 read and write _valueOrderInfo01 to
            /// _valueOrderInfo05. Their labels are _nameInfo1 to _nameInfo5, which
            /// FillInfoFieldNames loads from the NAME_ORDERCOLOUR settings.
            /// </summary>
            ORDER_COLOUR1,
            ORDER_COLOUR2,
            ORDER_COLOUR3,
            ORDER_COLOUR4,
            ORDER_COLOUR5,
            /// <summary>
            /// ORDER_INFO1 to ORDER_INFO10 are offset by five: they read and write
            /// _valueOrderInfo06 to _valueOrderInfo15 and are labelled by _nameInfo6 to _nameInfo15
            /// from the NAME_ORDERINFO settings.
            /// </summary>
            ORDER_INFO1,
            ORDER_INFO2,
            ORDER_INFO3,
            ORDER_INFO4,
            ORDER_INFO5,
            ORDER_INFO6,
            ORDER_INFO7,
            ORDER_INFO8,
            ORDER_INFO9,
            ORDER_INFO10,
            ORDER_DATECREATE,
            ORDER_LCHANGE,
            /// <summary>
            /// The _ACTION ids belong to the action combos. Their value is the item's action index,
            /// and the replacement controls are shown only while that index is 10.
            /// </summary>
            WORKGROUP_ACTION,
            /// <summary>
            /// MAPPING_PRINCIPLE is served both as a combo value in GetComboBoxValue and as typed
            /// text in SetStringValue; both paths use _mappingprinciple.
            /// </summary>
            MAPPING_PRINCIPLE,
            CONNECTOR_ACTION,
            MATERIAL_ACTION,
            SURFACE_ACTION,
            PROFILE_ACTION,
        }
        #endregion

        /// <summary>
        /// Data-list service resolved in the constructor. Every action combo takes its choices from
        /// it, so the Fill...Properties builders throw, and only log, if it could not be resolved.
        /// </summary>
        private IimosDataList _dataList ;

        /// <summary>
        /// The 'Grundeinstellungen' group last built for each mode; every Fill...Properties call
        /// replaces the instance held here.
        /// </summary>
        GroupPropertyViewModel _groupMaterial   ;
        GroupPropertyViewModel _groupSurface    ;
        GroupPropertyViewModel _groupProfile    ;
        GroupPropertyViewModel _groupOrder      ;
        GroupPropertyViewModel _groupWorkgroup  ;
        GroupPropertyViewModel _groupConnector  ;
        GroupPropertyViewModel _groupMapping    ;

        /// <summary>
        /// Favorite combos for choosing a replacement by name. Each stays null until its mode has
        /// been built once, and the change-flag methods and the SetNew...Item methods check for
        /// null before using it.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel fcbmaterial       ;
        private FavoriteComboBoxPropertyViewModel fcbsurface        ;
        private FavoriteComboBoxPropertyViewModel fcbprofile        ;
        private FavoriteComboBoxPropertyViewModel fcbworkgroup      ;
        private FavoriteComboBoxPropertyViewModel fcbconnector      ;
        private FavoriteComboBoxPropertyViewModel fcbmappingPrinciple ;


        /// <summary>
        /// Action combos. Material, surface, profile and workgroup all list
        /// MANUFACTORING_WORKGROUP_ACTION, and the connector lists MANUFACTORING_CONNECTOR_ACTION.
        /// </summary>
        private ComboBoxPropertyViewModel   _combomaterialAction ;
        private ComboBoxPropertyViewModel   _comboSurfaceAction ;
        private ComboBoxPropertyViewModel   _comboProfilAction ;
        private ComboBoxPropertyViewModel   _comboworkgroupAction ;
        private ComboBoxPropertyViewModel   _comboconnectorAction ;

        private string _description1    = string.Empty ;
        private string _description2    = string.Empty ;
        private string _thk             = string.Empty ;

        /// <summary>
        /// Current replacement names. Each starts as the item's New...Name in its FillProperty
        /// method. Quick-select picks, typed names passed through SetStringValue, and the
        /// SetNew...Item methods change it afterwards. The matching GetNew... method returns it.
        /// </summary>
        private string _material        = string.Empty ;
        private string _surface         = string.Empty ;
        private string _profile         = string.Empty ;
        private string _workgroup       = string.Empty ;
        private string _connector       = string.Empty ;
        private string _mappingprinciple = string.Empty ;

        /// <summary>
        /// attributeGrid is shared by the material, surface, profile and connector modes. A new
        /// instance replaces it each time one of their attribute groups is built, so refills always
        /// reach the list shown last. merkmalGrid serves the connector's characteristics and
        /// workgroupattributeGrid the workgroup's machining list.
        /// </summary>
        private ManufactoringImportDataAttributeGridViewModel    attributeGrid         ;
        private ManufactoringImportDataMerkmalGridViewModel     merkmalGrid           ;
        private ManufactoringImportDataListPropertyGridExpanderViewModel workgroupattributeGrid ;

        /// <summary>
        /// The imported items being shown. A FillProperty method sets only its own field; the
        /// others keep whatever item an earlier call stored.
        /// </summary>
        private CustomManufacturingOrderItem _orderitem ;
        private CustomManufacturingMaterialItem _materialitem ;
        private CustomManufacturingSurfaceItem _surfaceitem ;
        private CustomManufacturingProfileItem _profileitem ;
        private CustomManufacturingWorkgroupItem _workgroupitem ;
        private CustomManufacturingConnectorItem _connectoritem ;

        /// <summary>
        /// Quick-select groups for modes 0 to 2. Each is built with the whereFilter current at that
        /// moment and subscribed to its own pick handler, and Deinitialize unsubscribes the
        /// instances held here.
        /// </summary>
        private ManufactoringImportDataQuickSelectGroupPropertyGridViewModel _quickselectVMMaterial ;
        private ManufactoringImportDataQuickSelectGroupPropertyGridViewModel _quickselectVMSurface ;
        private ManufactoringImportDataQuickSelectGroupPropertyGridViewModel _quickselectVMProfil ;

        /// <summary>
        /// Set by any SetStringValue call that carries a FIELD_ID and cleared only by
        /// ResetDataChanged. While it is set, GetDataChanged answers true without asking the
        /// combos.
        /// </summary>
        private bool bStringChanged = false ;

        /// <summary>
        /// Database filter handed to the quick-select constructor. FillPropertyMat,
        /// FillPropertySurf and FillPropertyProfile must set it before calling CreateProperties.
        /// Modes 3 to 6 neither set nor use it, so it keeps the last board filter.
        /// </summary>
        private WhereTemplate[] whereFilter;
        /// <summary>
        /// Containers for attributeGrid and merkmalGrid; the Fill...Attributes and
        /// FillConnectorMerkmale builders create them anew on each rebuild.
        /// </summary>
        private GroupWithUserControlPropertyViewModel groupAttributes;
        private GroupWithUserControlPropertyViewModel groupMerkmale;


        #region Order
        /// <summary>
        /// Labels for the fifteen order info boxes. These defaults apply until FillInfoFieldNames
        /// reads the configured names, and that method falls back to the same texts when a setting
        /// is empty.
        /// </summary>
        private string _nameInfo1 = "Info 1";
        private string _nameInfo2 = "Info 2";
        private string _nameInfo3 = "Info 3";
        private string _nameInfo4 = "Info 4";
        private string _nameInfo5 = "Info 5";
        private string _nameInfo6 = "Info 6";
        private string _nameInfo7 = "Info 7";
        private string _nameInfo8 = "Info 8";
        private string _nameInfo9 = "Info 9";
        private string _nameInfo10 = "Info 10";
        private string _nameInfo11 = "Info 11";
        private string _nameInfo12 = "Info 12";
        private string _nameInfo13 = "Info 13";
        private string _nameInfo14 = "Info 14";
        private string _nameInfo15 = "Info 15";

        /// <summary>
        /// Editable copies of the order's values. FillPropertyOrder loads them, SetStringValue
        /// updates them as the user types, and GetNewOrderItem copies them into a new item. The
        /// loaded item is never written back from here.
        /// </summary>
        private string _valueOrderCommission = string.Empty;
        private string _valueOrderItemnum = string.Empty;
        private string _valueOrderClient = string.Empty;
        private string _valueOrderSeries = string.Empty;
        private string _valueOrderCustomer = string.Empty;
        private string _valueOrderEmplyee = string.Empty;
        private string _valueOrderShorttext = string.Empty;
        private string _valueOrderDescription = string.Empty;
        private string _valueOrderShippingdate = string.Empty;
        private string _valueOrderDeliverydate = string.Empty;
        private string _valueOrderInfo01 = string.Empty;
        private string _valueOrderInfo02 = string.Empty;
        private string _valueOrderInfo03 = string.Empty;
        private string _valueOrderInfo04 = string.Empty;
        private string _valueOrderInfo05 = string.Empty;
        private string _valueOrderInfo06 = string.Empty;
        private string _valueOrderInfo07 = string.Empty;
        private string _valueOrderInfo08 = string.Empty;
        private string _valueOrderInfo09 = string.Empty;
        private string _valueOrderInfo10 = string.Empty;
        private string _valueOrderInfo11 = string.Empty;
        private string _valueOrderInfo12 = string.Empty;
        private string _valueOrderInfo13 = string.Empty;
        private string _valueOrderInfo14 = string.Empty;
        private string _valueOrderInfo15 = string.Empty;
        private string _valueOrderOrderDateCreate = string.Empty;
        private string _valueOrderOrderDateLastChange = string.Empty;
        #endregion

        /// <summary>
        /// The favorite combo whose button was pressed last; set in
        /// comboBoxPropertyViewModel_OnButtonClick.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _currentFavorite ;


        #region ctor() + Destructor...
        /// <summary>
        /// The name box starts locked, and only FillPropertyOrder unlocks it. The data-list service
        /// supplies the action lists, and the message broker carries the navigation requests sent
        /// from the favorite-combo buttons.
        /// </summary>
        public ManufactoringImportDataPropertyGridViewModel()
        {
            this.NameEnabled = false ;
            ServiceLocator.TryResolve(out _dataList) ;
            ServiceLocator.TryResolve(out _messageBroker);
        }

        protected override void Initialize()
        {
            base.Initialize() ;
        }

        /// <summary>
        /// Detaches this view model from the quick-select groups before the base teardown, so those
        /// groups no longer call the pick handlers of a deinitialized grid.
        /// </summary>
        protected override void Deinitialize()
        {
            if (this._quickselectVMMaterial != null)
            {
                this._quickselectVMMaterial.SelectedCustomMaterialNodeChanged -= this._quickselectVMMaterial_SelectedCustomMaterialNodeChanged;
            }
            if (this._quickselectVMSurface != null)
            {
                this._quickselectVMSurface.SelectedCustomSurfaceNodeChanged -= this._quickselectVMSurface_SelectedCustomSurfaceNodeChanged;
            }
            if (this._quickselectVMProfil != null)
            {
                this._quickselectVMProfil.SelectedCustomProfilNodeChanged -= this._quickselectVMProfil_SelectedCustomProfilNodeChanged;
            }
            base.Deinitialize();
        }
        #endregion


        #region ResetDataChanged ... 
        /// <summary>
        /// The grid content comes from the FillProperty methods, so this override ignores the name
        /// and only drops both preview images.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            this.Image1 = null ;
            this.Image2 = null ;
        }

        /// <summary>
        /// Clears the change state once the caller has taken the edits: the grid's IsChanged flag,
        /// the typed-text flag, and the IsChanged flag of each favorite combo that exists. The
        /// mapping-principle combo is not part of this set.
        /// </summary>
        public void ResetDataChanged()
        {
            try
            {
                this.IsChanged = false ;
                this.bStringChanged = false ;
                if (this.fcbmaterial != null)
                {
                    this.fcbmaterial.IsChanged = false ;
                }
                if (this.fcbsurface != null)
                {
                    this.fcbsurface.IsChanged = false ;
                }
                if (this.fcbprofile != null)
                {
                    this.fcbprofile.IsChanged = false ;
                }
                if (this.fcbworkgroup != null)
                {
                    this.fcbworkgroup.IsChanged = false ;
                }
                if (this.fcbconnector != null)
                {
                    this.fcbconnector.IsChanged = false;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> ResetDataChanged Error:" + ex.ToString()) ;
            }
        }
        #endregion

        /// <summary>
        /// Reports a change when the grid flag is set or, once an order is loaded, when the name
        /// box differs from the loaded order's name. For example, order 'A1' with 'A1-neu' in the
        /// name box counts as changed even when IsChanged is false.
        /// </summary>
        public bool IsManufactoringDataChanged()
        {
            bool retValue = this.IsChanged ;
            if ((this._orderitem != null) && (this._orderitem.OrderName != this.SaveAsName))
            {
                retValue = true ;
            }
            return retValue ;
        }

        #region abstract def...
        /// <summary>
        /// Typed text takes precedence: a set bStringChanged returns true at once. Otherwise each
        /// existing favorite combo overwrites the result in turn. The answer is therefore the
        /// DataChanged flag of the last combo present in the order material, surface, profile,
        /// workgroup, connector, or false when none exists.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool retValue = false ;
            try
            {
                if (this.bStringChanged)
                {
                    retValue = this.bStringChanged ;
                    return retValue ;
                }

                if (this.fcbmaterial != null)
                {
                    retValue = this.fcbmaterial.DataChanged ;
                }
                if (this.fcbsurface != null)
                {
                    retValue = this.fcbsurface.DataChanged ;
                }
                if (this.fcbprofile != null)
                {
                    retValue = this.fcbprofile.DataChanged ;
                }
                if (this.fcbworkgroup != null)
                {
                    retValue = this.fcbworkgroup.DataChanged ;
                }
                if (this.fcbconnector != null)
                {
                    retValue = this.fcbconnector.DataChanged;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> ResetDataChanged Error:" + ex.ToString()) ;
            }
            return retValue ;
        }
        #endregion

        #region FillProperty..., SetNewMaterial... + GetNewMaterial... + FillMatArrtibuteList
        /// <summary>
        /// Entry point for mode 0. The item and the replacement name must be stored before
        /// CreateProperties runs, because the rebuild reads _materialitem for the action index and
        /// _material for the database lookup. With a null item the first property read throws. The
        /// error is logged, the previous grid stays, and _materialitem is then null.
        /// </summary>
        public void FillPropertyMat(CustomManufacturingMaterialItem _item)
        {
            try
            {
                this._materialitem = _item ;
                this.Name = _item.MaterialName ;
                this._material = _item.NewMaterialName ;

                // The quick-select group receives this filter, which asks for THK equal to the
                // imported thickness string; an imported '19' restricts the choices to entries
                // whose THK equals 19.
                this.whereFilter = new WhereTemplate[]
                {
                    new WhereTemplate{ID = "THK", condition = WhereCondition.Equals, Value = _item.MaterialThickness }
                };
                // Preview images from an earlier pick are dropped so the new item starts without
                // one.
                if (this.Image1 != null)
                {
                    this.Image1 = null ;
                }
                this.Image2 = null ;
                this.CreateProperties(0) ;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillPropertyMat Error:" + ex.ToString()) ;
            }
        }


        /// <summary>
        /// Sets the replacement from outside. The name field, the item's NewMaterialName and the
        /// combo selection all take the new name. The comparison list and the item's NewMaterial
        /// object are not refreshed here; they change on the next attribute fill.
        /// </summary>
        public void SetNewMaterialItem(string _changeMat)
        {
            try
            {
                this._material = _changeMat ;
                if (this._materialitem != null)
                {
                    this._materialitem.NewMaterialName = _changeMat ;
                }
                if (this.fcbmaterial != null)
                {
                    this.fcbmaterial.SelectItemByName(_changeMat) ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> SetNewMaterialItem Error:" + ex.ToString()) ;
            }
        }


        /// <summary>
        /// Builds the 'Eigenschaften' group around a new attributeGrid. It fills the grid with
        /// bChanged false and no picked object, so the database column comes from reading _material
        /// by name. The new grid replaces the previous one, so later refills reach the list now
        /// shown.
        /// </summary>
        private GroupPropertyViewModel FillMaterialAttributes()
        {
            try
            {
                this.groupAttributes = new GroupWithUserControlPropertyViewModel();

                if (this.groupAttributes != null)
                {
                    this.groupAttributes.Label = this.Translate(1365, "Eigenschaften");
                    this.attributeGrid = new ManufactoringImportDataAttributeGridViewModel();
                    this.FillMatAttributeList(false, null);
                    this.groupAttributes.SnapIn = this.attributeGrid;
                    this.groupAttributes.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillMaterialAttributes Error:" + ex.ToString()) ;
            }

            return this.groupAttributes ;
        }

        /// <summary>
        /// Fills the comparison list with one row per attribute: the label, the value from the
        /// imported item, and the value from the database material. The database side comes from
        /// changeMat when a quick-select pick supplies one, otherwise from reading _material.
        /// Either way the object found becomes the item's NewMaterial for GetNewMaterialItem. The
        /// method does nothing until both attributeGrid and _materialitem exist.
        /// </summary>
        private void FillMatAttributeList(bool bChanged, Material changeMat)
        {
            try
            {
                // bChanged is true for quick-select picks and typed names and false for the
                // initial build, so the grid's DataChanged follows whether the user caused this
                // refill.
                this.DataChanged = bChanged ;
                if (this.attributeGrid != null && this._materialitem != null)
                {
                    // The list is cleared first, so an exception in any later step leaves it empty
                    // rather than mixing in rows from the previous entry.
                    this.attributeGrid.ClearAttributeList() ;

                    string thk = string.Empty;
                    string des2 = string.Empty;
                    string orderid = string.Empty;
                    string cuttingclass = string.Empty;
                    string aufmassx = string.Empty;
                    string aufmassy = string.Empty;
                    string beschicht = string.Empty;
                    string beschicht_new = string.Empty;
                    string maserung = string.Empty;
                    string maserung_new = string.Empty;
                    string anbieter = string.Empty;
                    string anbieter_new = string.Empty;
                    string bestellnr = string.Empty;
                    string bestellnr_new = string.Empty;

                    // The imported offsets are decimal strings that may use a comma. Replacing the
                    // comma and parsing with the invariant culture turns '2,5' into 2.5 whatever
                    // the current culture. A null or non-numeric offset throws, the catch logs it,
                    // and the list stays empty.
                    float fAufmassx = (float)Convert.ToDouble(this._materialitem.MaterialOffsetX.Replace(',', '.'), NumberFormatInfo.InvariantInfo);
                    float fAufmassy = (float)Convert.ToDouble(this._materialitem.MaterialOffsetY.Replace(',', '.'), NumberFormatInfo.InvariantInfo);

                    // The imported y value becomes the sum of both offsets, in the same way
                    // GetMaterialAufmassY adds the x allowance, so the two columns are comparable.
                    // Offsets '2,5' and '1' are shown as 2.5 and 3.5.
                    fAufmassy = fAufmassy + fAufmassx;

                    // A null replacement name skips the whole database side, and every database
                    // cell stays empty.
                    if (this._material != null)
                    {
                        if (changeMat != null)
                        {
                            if (this._materialitem != null)
                            {
                                // The picked object is stored on the item before any conversion
                                // below, so GetNewMaterialItem returns it even if a later step
                                // throws.
                                this._materialitem.NewMaterial = changeMat;
                            }
                            this._material = changeMat.Name;
                            // The thickness is formatted with the current culture and then any
                            // comma is replaced. On a culture with a decimal comma, 19.5 becomes
                            // '19,5' and is shown as '19.5'.
                            thk = ((MatSurfProfil)changeMat).Thk.ToString();
                            thk = thk.Replace(",", ".");
                            // Text fills the database side of the 'Bezeichnung 1' row, and OrderId
                            // fills the 'Bezeichnung 2' row.
                            des2 = ((MatSurfProfil)changeMat).Text;
                            orderid = ((MatSurfProfil)changeMat).OrderId;
                            anbieter_new = ((MatSurfProfil)changeMat).Producer;
                            bestellnr_new = ((MatSurfProfil)changeMat).Bestellung;

                            // The database allowances count only when the material's CPlusF flag
                            // is non-zero; the y value includes the x value, as in
                            // GetMaterialAufmassY.
                            float fAX = GetMaterialAufmassX(changeMat);
                            aufmassx = fAX.ToString();
                            aufmassx = aufmassx.Replace(",", ".");
                            float fAY = GetMaterialAufmassY(changeMat);
                            aufmassy = fAY.ToString();
                            aufmassy = aufmassy.Replace(",", ".");

                            // The stored cutting class is shown one higher: a Class_Cut of 2
                            // appears as '3' next to the imported machining class.
                            int cclass = Convert.ToInt32(changeMat.Class_Cut);
                            cclass++;
                            cuttingclass = cclass.ToString();

                            // Grain 1 reads as yes; every other value, including 0, reads as no.
                            if (changeMat.Grain == 1)
                            {
                                maserung_new = this.Translate(878, "Ja");
                            }
                            else
                            {
                                maserung_new = this.Translate(879, "Nein");
                            }

                            // Surf_Loc 0, 1 and 2 get the same three labels as the imported
                            // surface index further down; any other value leaves this cell empty.
                            if (changeMat.Surf_Loc == 0)
                            {
                                beschicht_new = this.Translate(9395, "Roh");
                            }
                            if (changeMat.Surf_Loc == 1)
                            {
                                beschicht_new = this.Translate(9396, "Vorfurniert");
                            }
                            if (changeMat.Surf_Loc == 2)
                            {
                                beschicht_new = this.Translate(9397, "Beschichtet");
                            }
                        }
                        else
                        {
                            // Without a pick, the material is read by name. If Read finds nothing,
                            // the database column stays empty and the item's NewMaterial keeps
                            // what it held before.
                            Material mat = new Material(this._sqlConnect);

                            if (mat.Read(this._material) > 0)
                            {
                                if (this._materialitem != null)
                                {
                                    this._materialitem.NewMaterial = mat;
                                }
                                thk = ((MatSurfProfil)mat).Thk.ToString();
                                thk = thk.Replace(",", ".");
                                des2 = ((MatSurfProfil)mat).Text;
                                orderid = ((MatSurfProfil)mat).OrderId;
                                anbieter_new = ((MatSurfProfil)mat).Producer;
                                bestellnr_new = ((MatSurfProfil)mat).Bestellung;

                                float fAX = GetMaterialAufmassX(mat);
                                aufmassx = fAX.ToString();
                                aufmassx = aufmassx.Replace(",", ".");
                                float fAY = GetMaterialAufmassY(mat);
                                aufmassy = fAY.ToString();
                                aufmassy = aufmassy.Replace(",", ".");

                                int cclass = Convert.ToInt32(mat.Class_Cut);
                                cclass++;
                                cuttingclass = cclass.ToString();

                                if (mat.Grain == 1)
                                {
                                    maserung_new = this.Translate(878, "Ja");
                                }
                                else
                                {
                                    maserung_new = this.Translate(879, "Nein");
                                }

                                if (mat.Surf_Loc == 0)
                                {
                                    beschicht_new = this.Translate(9395, "Roh");
                                }
                                if (mat.Surf_Loc == 1)
                                {
                                    beschicht_new = this.Translate(9396, "Vorfurniert");
                                }
                                if (mat.Surf_Loc == 2)
                                {
                                    beschicht_new = this.Translate(9397, "Beschichtet");
                                }
                            }
                        }
                    }

                    // The imported surface index is matched without regard to case. 'raw',
                    // 'pre-veneered' and 'pre-laminated' become the labels used for Surf_Loc 0, 1
                    // and 2, so both columns use the same text. Other text, or null, leaves the
                    // cell empty.
                    if (string.Compare(this._materialitem.MaterialSurfaceIndex, "raw", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9395, "Roh");
                    }
                    if (string.Compare(this._materialitem.MaterialSurfaceIndex, "pre-veneered", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9396, "Vorfurniert");
                    }
                    if (string.Compare(this._materialitem.MaterialSurfaceIndex, "pre-laminated", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9397, "Beschichtet");
                    }
                    // The imported grain must be exactly the string '1' to read as yes; values
                    // such as '1.0' or ' 1' read as no.
                    if (this._materialitem.MaterialGrain == "1")
                    {
                        maserung = this.Translate(878, "Ja");
                    }
                    else
                    {
                        maserung = this.Translate(879, "Nein");
                    }

                    anbieter = this._materialitem.MaterialProducer;
                    bestellnr = this._materialitem.MaterialBestellnummer;

                    // Rows are added in a fixed order. The Name row pairs the imported name with
                    // the current replacement name, which appears even when the database lookup
                    // found nothing.
                    this.attributeGrid.AddToAttributeList(this.Translate(1219, "Name"), this._materialitem.MaterialName, this._material);
                    this.attributeGrid.AddToAttributeList(this.Translate(9359, "Bezeichnung 1"), this._materialitem.MaterialDescription1, des2) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9360, "Bezeichnung 2"), this._materialitem.MaterialDescription2, orderid) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9368, "Dicke"), this._materialitem.MaterialThickness, thk) ;
                    // The x offset shown on the imported side is the parsed float, formatted in
                    // the current culture, not the original string.
                    this.attributeGrid.AddToAttributeList(this.Translate(9375, "Aufmaß x"), fAufmassx.ToString(), aufmassx) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9376, "Aufmaß y"), fAufmassy.ToString(), aufmassy) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9370, "Zerspanbarkeit"), this._materialitem.MaterialMachiningClass, cuttingclass) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9372, "Beschichtungsindex"), beschicht, beschicht_new);
                    this.attributeGrid.AddToAttributeList(this.Translate(5132, "Maserung"), maserung, maserung_new) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(10281, "Anbieter"), anbieter, anbieter_new);
                    this.attributeGrid.AddToAttributeList(this.Translate(9361, "Bestellnummer"), bestellnr, bestellnr_new);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillMatAttributeList Error:" + ex.ToString()) ;
            }
        }

        // Material:
        // Die Ausbeutereserve wird vom Aufmaß mit abgezogen!
        // Es soll nicht die Fabrikplatte 1900x3000 in das Prozessmaterial gesetzt werden, damit dort der Ausbeutester
        // abgezogen wird, sondern das eigentlich verwendbare Teil z.B. 1818x2918 (in das Prozessmaterial eintragen) und
        // die Ausbeutereserve muß ab jetzt mit abgezogen werden, da ja keine Fabrikmaße in die optix_parts gestellt werden.
        //
        protected static float GetMaterialAufmassX(IMaterial material)
        {
            // Returns the material's CPlusV as the x allowance, but only when its CPlusF flag is
            // non-zero. A null material or a CPlusF of 0 gives 0; CPlusF 1 with CPlusV 5 gives 5.
            float aufmassx = 0.0f ;

            if (material != null)
            {
                if (material.CPlusF != 0)
                {
                    aufmassx = (material != null) ? material.CPlusV : 0.0f ;
                }
            }
            return aufmassx ;
        }

        protected static float GetMaterialAufmassY(IMaterial material)
        {
            // The y allowance is CPlusV plus CPlusV_Y, under the same CPlusF condition as x.
            // CPlusF 1, CPlusV 5 and CPlusV_Y 2 give 7, and CPlusF 0 gives 0.
            float aufmassy = 0.0f ;

            if (material != null)
            {
                if (material.CPlusF != 0)
                {
                    aufmassy = (material != null) ? (material.CPlusV + material.CPlusV_Y) : 0.0f ;
                }
            }
            return aufmassy ;
        }

        protected static float GetSurfaceAufmassX(ISurface surf)
        {
            // Same rule as for materials, applied to a surface: CPlusV when CPlusF is non-zero,
            // otherwise 0, and 0 for a null surface.
            float aufmassx = 0.0f ;
            if (surf != null)
            {
                if (surf.CPlusF != 0)
                {
                    aufmassx = (surf != null) ? surf.CPlusV : 0.0f ;
                }
            }
            return aufmassx ;
        }

        protected static float GetSurfaceAufmassY(ISurface surf)
        {
            // Surface y allowance: CPlusV plus CPlusV_Y when CPlusF is non-zero, so 1 and 0.5 give
            // 1.5. Otherwise the result is 0.
            float aufmassy = 0.0f ;
            if (surf != null)
            {
                if (surf.CPlusF != 0)
                {
                    aufmassy = (surf != null) ? (surf.CPlusV + surf.CPlusV_Y) : 0.0f ;
                }
            }
            return aufmassy ;
        }

        /// <summary>
        /// Returns the replacement material name and also clears the material combo's DataChanged
        /// flag. After this call, GetDataChanged no longer counts a change from that combo.
        /// Repeated calls return the same name.
        /// </summary>
        public string GetNewMaterial()
        {
            try
            {
                if (this.fcbmaterial != null)
                {
                    this.fcbmaterial.DataChanged = false ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> GetNewMaterial Error:" + ex.ToString()) ;
            }
            return this._material ;
        }

        /// <summary>
        /// Returns the database material last stored on the item by FillMatAttributeList, or null
        /// when no item is loaded. It can differ from GetNewMaterial when the last lookup by name
        /// found nothing.
        /// </summary>
        public Material GetNewMaterialItem()
        {
            Material _retval = null ;
            try
            {
                if (this._materialitem != null)
                {
                    _retval = this._materialitem.NewMaterial ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> GetNewMaterialItem Error:" + ex.ToString()) ;
            }
            return _retval ;
        }
        #endregion



        #region FillProperty..., SetNewSurface... + GetNewSurface... + FillSurfAttributeList
        /// <summary>
        /// Entry point for mode 1, in the same order as FillPropertyMat. The item and both names
        /// are stored first, then the thickness filter for the quick-select, then the rebuild. A
        /// null item is only logged.
        /// </summary>
        public void FillPropertySurf(CustomManufacturingSurfaceItem _item)
        {
            try
            {
                this._surfaceitem = _item ;
                this.Name = _item.SurfaceName ;
                this._surface = _item.NewSurfaceName ;

                // The quick-select group offers only surfaces whose THK equals the imported
                // surface thickness.
                this.whereFilter = new WhereTemplate[]
                {
                    new WhereTemplate{ID = "THK", condition = WhereCondition.Equals, Value = _item.SurfaceThickness }
                };
                if (this.Image1 != null)
                {
                    this.Image1 = null ;
                }
                this.Image2 = null ;
                this.CreateProperties(1) ;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillPropertySurf Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Sets the replacement surface from outside: the name field, the item's NewSurfaceName and
        /// the combo selection. The comparison list and NewSurface are left until the next
        /// attribute fill.
        /// </summary>
        public void SetNewSurfaceItem(string _changeSurf)
        {
            try
            {
                this._surface = _changeSurf ;
                if (this._surfaceitem != null)
                {
                    this._surfaceitem.NewSurfaceName = _changeSurf ;
                }
                if (this.fcbsurface != null)
                {
                    this.fcbsurface.SelectItemByName(_changeSurf) ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> SetNewSurfaceItem Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Same construction as FillMaterialAttributes: a new 'Eigenschaften' group and a new
        /// attributeGrid, filled from the replacement surface read by name.
        /// </summary>
        private GroupPropertyViewModel FillSurfaceAttributes()
        {
            try
            {
                this.groupAttributes = new GroupWithUserControlPropertyViewModel();

                if (this.groupAttributes != null)
                {
                    this.groupAttributes.Label = this.Translate(1365, "Eigenschaften");
                    this.attributeGrid = new ManufactoringImportDataAttributeGridViewModel();
                    this.FillSurfAttributeList(false, null);
                    this.groupAttributes.SnapIn = this.attributeGrid;
                    this.groupAttributes.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillSurfaceAttributes Error:" + ex.ToString()) ;
            }

            return this.groupAttributes ;
        }


        /// <summary>
        /// Comparison list for a surface, built like the material list but with surface-type labels
        /// and no 'Bezeichnung 2' row. bChanged is not used here, so the grid's DataChanged is left
        /// as it is.
        /// </summary>
        private void FillSurfAttributeList(bool bChanged, Surface changeSurf)
        {
            try
            {
                // Nothing is filled until both the grid and an imported surface item exist.
                if (this.attributeGrid != null && this._surfaceitem != null)
                {
                    this.attributeGrid.ClearAttributeList() ;


                    string thk = string.Empty;
                    string aufmassx = string.Empty;
                    string aufmassy = string.Empty;
                    string cuttingclass = string.Empty;
                    string beschicht = string.Empty;
                    string beschicht_new = string.Empty;
                    string des2 = string.Empty;
                    string maserung = string.Empty;
                    string maserung_new = string.Empty;
                    string anbieter = string.Empty;
                    string anbieter_new = string.Empty;
                    string bestellnr = string.Empty;
                    string bestellnr_new = string.Empty;

                    // A null replacement name skips the database side, and its cells stay empty.
                    if (this._surface != null)
                    {
                        if (changeSurf != null)
                        {
                            if (this._surfaceitem != null)
                            {
                                // The picked surface is stored on the item first, so
                                // GetNewSurfaceItem returns it even if a later conversion throws.
                                this._surfaceitem.NewSurface = changeSurf;
                            }
                            this._surface = changeSurf.Name;
                            thk = ((MatSurfProfil)changeSurf).Thk.ToString();
                            thk = thk.Replace(",", ".");
                            anbieter_new = ((MatSurfProfil)changeSurf).Producer;
                            bestellnr_new = ((MatSurfProfil)changeSurf).Bestellung;

                            // Allowances follow GetSurfaceAufmassX and GetSurfaceAufmassY and
                            // count only when CPlusF is non-zero. They are shown with a dot as
                            // decimal separator.
                            float fAX = GetSurfaceAufmassX(changeSurf);
                            aufmassx = fAX.ToString();
                            aufmassx = aufmassx.Replace(",", ".");
                            float fAY = GetSurfaceAufmassY(changeSurf);
                            aufmassy = fAY.ToString();
                            aufmassy = aufmassy.Replace(",", ".");

                            // As for materials, the stored cutting class is shown one higher, so a
                            // Class_Cut of 0 appears as '1'.
                            int cclass = Convert.ToInt32(changeSurf.Class_Cut);
                            cclass++;
                            cuttingclass = cclass.ToString();
                            des2 = ((MatSurfProfil)changeSurf).Text;
                            string commission = ((MatSurfProfil)changeSurf).OrderId;

                            if (changeSurf.Grain == 1)
                            {
                                maserung_new = this.Translate(878, "Ja");
                            }
                            else
                            {
                                maserung_new = this.Translate(879, "Nein");
                            }

                            // The raw Surf_Type number is the fallback text, and 0, 1 and 2 are
                            // then replaced by labels. A Surf_Type of 5 is therefore shown as '5'.
                            beschicht_new = changeSurf.Surf_Type.ToString();
                            if (changeSurf.Surf_Type == 0)
                            {
                                beschicht_new = this.Translate(9398, "Sonstiges");
                            }
                            if (changeSurf.Surf_Type == 1)
                            {
                                beschicht_new = this.Translate(9399, "Kunststofffolie");
                            }
                            if (changeSurf.Surf_Type == 2)
                            {
                                beschicht_new = this.Translate(9400, "Furnier");
                            }
                        }
                        else
                        {
                            // Without a pick, the surface is read by name. When nothing is found,
                            // the database column stays empty and NewSurface keeps its earlier
                            // value.
                            Surface surf = new Surface(this._sqlConnect);

                            if (surf.Read(this._surface) > 0)
                            {
                                if (this._surfaceitem != null)
                                {
                                    this._surfaceitem.NewSurface = surf;
                                }
                                thk = ((MatSurfProfil)surf).Thk.ToString();
                                thk = thk.Replace(",", ".");

                                float fAX = GetSurfaceAufmassX(surf);
                                aufmassx = fAX.ToString();
                                aufmassx = aufmassx.Replace(",", ".");
                                float fAY = GetSurfaceAufmassY(surf);
                                aufmassy = fAY.ToString();
                                aufmassy = aufmassy.Replace(",", ".");

                                int cclass = Convert.ToInt32(surf.Class_Cut);
                                cclass++;
                                cuttingclass = cclass.ToString();
                                des2 = ((MatSurfProfil)surf).Text;
                                string commission = ((MatSurfProfil)surf).OrderId;

                                if (surf.Grain == 1)
                                {
                                    maserung_new = this.Translate(878, "Ja");
                                }
                                else
                                {
                                    maserung_new = this.Translate(879, "Nein");
                                }

                                beschicht_new = surf.Surf_Type.ToString();
                                if (surf.Surf_Type == 0)
                                {
                                    beschicht_new = this.Translate(9398, "Sonstiges");
                                }
                                if (surf.Surf_Type == 1)
                                {
                                    beschicht_new = this.Translate(9399, "Kunststofffolie");
                                }
                                if (surf.Surf_Type == 2)
                                {
                                    beschicht_new = this.Translate(9400, "Furnier");
                                }
                            }
                        }
                    }

                    // The imported surface index is matched without regard to case against
                    // 'other', 'foils and melamine' and 'veneer'. These get the same labels as
                    // Surf_Type 0, 1 and 2, and other text leaves the cell empty.
                    if (string.Compare(this._surfaceitem.SurfaceIndex, "other", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9398, "Sonstiges");
                    }
                    if (string.Compare(this._surfaceitem.SurfaceIndex, "foils and melamine", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9399, "Kunststofffolie");
                    }
                    if (string.Compare(this._surfaceitem.SurfaceIndex, "veneer", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9400, "Furnier");
                    }
                    // Only the exact string '1' reads as yes for the imported grain.
                    if (this._surfaceitem.SurfaceGrain == "1")
                    {
                        maserung = this.Translate(878, "Ja");
                    }
                    else
                    {
                        maserung = this.Translate(879, "Nein");
                    }

                    anbieter = this._surfaceitem.SurfaceProducer;
                    bestellnr = this._surfaceitem.SurfaceBestellnummer;

                    // Rows in fixed order, one per attribute, each pairing the imported value with
                    // the database value.
                    this.attributeGrid.AddToAttributeList(this.Translate(1219, "Name"), this._surfaceitem.SurfaceName, this._surface);
                    this.attributeGrid.AddToAttributeList(this.Translate(9359, "Bezeichnung 1"), this._surfaceitem.SurfaceDescription1, des2) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9368, "Dicke"), this._surfaceitem.SurfaceThickness, thk) ;
                    // The imported offsets are shown as the strings received, without parsing. A
                    // malformed offset therefore does not stop the surface fill, unlike the
                    // material fill.
                    this.attributeGrid.AddToAttributeList(this.Translate(9375, "Aufmaß x"), this._surfaceitem.SurfaceOffsetX, aufmassx) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9376, "Aufmaß y"), this._surfaceitem.SurfaceOffsetY, aufmassy) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9370, "Zerspanbarkeit"), this._surfaceitem.SurfaceMachiningClass, cuttingclass) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9372, "Beschichtungsindex"), beschicht, beschicht_new) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(5132, "Maserung"), maserung, maserung_new) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(10281, "Anbieter"), anbieter, anbieter_new);
                    this.attributeGrid.AddToAttributeList(this.Translate(9361, "Bestellnummer"), bestellnr, bestellnr_new);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillSurfAttributeList Error:" + ex.ToString()) ;
            }
        }


        /// <summary>
        /// Returns the current replacement surface name. Unlike GetNewMaterial, it clears no change
        /// flag.
        /// </summary>
        public string GetNewSurface()
        {
            return this._surface ;
        }

        /// <summary>
        /// Returns the database surface last stored on the item by FillSurfAttributeList, or null
        /// when no surface item is loaded.
        /// </summary>
        public Surface GetNewSurfaceItem()
        {
            Surface _retval = null ;
            try
            {
                if (this._surfaceitem != null)
                {
                    _retval = this._surfaceitem.NewSurface ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> GetNewSurfaceItem Error:" + ex.ToString()) ;
            }
            return _retval ;
        }
        #endregion


        #region FillProperty..., SetNewProfile... + GetNewProfile... + FillProfileAttributeList
        /// <summary>
        /// Entry point for mode 2. The filter limits the quick-select to profiles with the imported
        /// thickness (PRFDE), with the machining code derived from the imported text (PRFWS), and
        /// with a height (PRFHGT) from the purchased height up to 6 more. The preview images are
        /// not cleared here.
        /// </summary>
        public void FillPropertyProfile(CustomManufacturingProfileItem _item)
        {
            try
            {
                this._profileitem = _item ;
                this.Name = _item.ProfileName ;
                this._profile = _item.NewProfileName ;

                /*
                 0 Shape undefined = 0, / / No taking into account
                 1 Shape machined = 1, / / Milling
                 2 Shape edgebanded = 2, / / Aging
                 3 Shape pre-existing = 3, / / Post forming
                 4 Shape solid = 4, / / solid wood edging
                 5 Shape postforming = 5, / / after sale stock
                 6 Shape softforming = 6, / / Softforming
                 7 Shape solidAndMachined = 8, / / solid wood edging & milling
                 8 Shape machinedAndEdgebanded = 7, / / milling & armed
                 9 Shape edgebandedAndPreformated = 9, / / Aging + Vorformatieren
                */
                int prfws = this.GetPRFWSFromText(_item.ProfileMachining) ;
                // The purchased height is parsed with the current culture. A null string yields 0
                // and so the range 0 to 6, while non-numeric text throws, is logged, and leaves
                // the grid unbuilt. '22' gives the range 22 to 28.
                double prfhgt = Convert.ToDouble(_item.ProfileHeightpurchased) ;
                double prfhgt2 = prfhgt + 6 ;
                // All four conditions are joined with AND, and the two PRFHGT entries together
                // form an inclusive range.
                this.whereFilter = new WhereTemplate[]
                {
                    new WhereTemplate{ ID = "PRFDE", condition = WhereCondition.Equals, Value = _item.ProfileThickness, type = WhereType.AND },
                    new WhereTemplate{ ID = "PRFWS", condition = WhereCondition.Equals, Value = prfws, type = WhereType.AND},
                    new WhereTemplate{ ID = "PRFHGT", condition = WhereCondition.GreaterThanOrEquals, Value = prfhgt, type = WhereType.AND },
                    new WhereTemplate{ ID = "PRFHGT", condition = WhereCondition.LessThanOrEqual, Value = prfhgt2, type = WhereType.AND }
                };
                this.CreateProperties(2) ;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillPropertyProfile Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Turns the imported machining text into the PRFWS code by testing each known phrase
        /// without regard to case. Unknown text and null both give 0. 'Machined and Edgebanded'
        /// gives 7, and 'solid and machined' gives 8.
        /// </summary>
        private int GetPRFWSFromText(String strText)
        {
            int value = 0 ;

            // " 0 Undefiniert – Es wird die Optimierungsliste \"aus die Platte\" verwendet
            if (string.Compare(strText, "undefined", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 0 ;
            }
            // " 1 Nutenprofil – Es wird die Optimierungsliste \"aus die Platte\" verwendet
            if (string.Compare(strText, "machined", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 1 ;
            }
            // " 2 Kantenprofil – Es wird die Optimierungsliste "Kante" verwendet
            if (string.Compare(strText, "edgebanded", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 2 ;
            }
            // " 3 Postforming Eigenfertigung – Es wird die Optimierungsliste "Postforming" verwendet
            if (string.Compare(strText, "pre-existing", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 3 ;
            }
            // " 4 Massivholzkantenprofil – Es wird die Optimierungsliste "Kante" verwendet
            if (string.Compare(strText, "solid", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 4 ;
            }
            // " 5 Postforming – Es wird die Optimierungsliste "Kante" verwendet
            if (string.Compare(strText, "postforming", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 5 ;
            }
            // 6 Created to soft forming WoodForming
            if (string.Compare(strText, "softforming", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 6 ;
            }
            if (string.Compare(strText, "machined and edgebanded", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 7 ;
            }
            if (string.Compare(strText, "solid and machined", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 8 ;
            }
            if (string.Compare(strText, "edgebanded and preformated", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 9 ;
            }
            return value ;
        }

        /// <summary>
        /// Sets the replacement profile from outside: the name field, the item's NewProfileName and
        /// the combo selection. The comparison list and NewProfile are left until the next
        /// attribute fill.
        /// </summary>
        public void SetNewProfileItem(string _changeProfile)
        {
            try
            {
                this._profile = _changeProfile ;
                if (this._profileitem != null)
                {
                    this._profileitem.NewProfileName = _changeProfile ;
                }
                if (this.fcbprofile != null)
                {
                    this.fcbprofile.SelectItemByName(_changeProfile) ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> SetNewProfileItem Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Same construction as FillMaterialAttributes. The new attributeGrid is filled from the
        /// replacement profile, which is read with ReadLowestThk.
        /// </summary>
        private GroupPropertyViewModel FillProfileAttributes()
        {
            try
            {
                this.groupAttributes = new GroupWithUserControlPropertyViewModel();

                if (this.groupAttributes != null)
                {
                    this.groupAttributes.Label = this.Translate(1365, "Eigenschaften");
                    this.attributeGrid = new ManufactoringImportDataAttributeGridViewModel();
                    this.FillProfileAttributeList(false, null);
                    this.groupAttributes.SnapIn = this.attributeGrid;
                    this.groupAttributes.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillProfileAttributes Error:" + ex.ToString()) ;
            }

            return this.groupAttributes ;
        }


        /// <summary>
        /// Comparison list for a profile. The database side comes from changeProfil or, without
        /// one, from ReadLowestThk on _profile. The object found is stored as the item's
        /// NewProfile. bChanged is not used here.
        /// </summary>
        private void FillProfileAttributeList(bool bChanged, Profil changeProfil)
        {
            try
            {
                if (this.attributeGrid != null && this._profileitem != null)
                {
                    this.attributeGrid.ClearAttributeList() ;

                    string thk = string.Empty;
                    string des2 = string.Empty;
                    string orderid = string.Empty;
                    string profmat = string.Empty;
                    string aufmassx = string.Empty;
                    string aufmassy = string.Empty;
                    string beschicht = string.Empty;
                    string beschicht_new = string.Empty;
                    string anbieter = string.Empty;
                    string anbieter_new = string.Empty;
                    string bestellnr = string.Empty;
                    string bestellnr_new = string.Empty;


                    // A null replacement name skips the database side entirely.
                    if (this._profile != null)
                    {
                        if (changeProfil != null)
                        {
                            if (this._profileitem != null)
                            {
                                // The picked profile is stored on the item before any formatting,
                                // so GetNewProfileItem returns it even if a later step throws.
                                this._profileitem.NewProfile = changeProfil;
                            }
                            // Prfde supplies the database thickness and is shown with a dot as
                            // decimal separator, like the other numbers.
                            thk = changeProfil.Prfde.ToString() ;
                            thk = thk.Replace(",", ".") ;
                            profmat = changeProfil.Prfmat ;
                            des2 = ((MatSurfProfil)changeProfil).Text;
                            orderid = ((MatSurfProfil)changeProfil).OrderId;
                            anbieter_new = ((MatSurfProfil)changeProfil).Producer;
                            bestellnr_new = ((MatSurfProfil)changeProfil).Bestellung;
                            // aufmassx and aufmassy are reused here for the profile's Prfhgt and
                            // Cplusstaer. They appear in the 'Höhe Einkauf' and 'Zusätzl. Aufmaß
                            // auf Trägermaterial' rows.
                            aufmassx = changeProfil.Prfhgt.ToString();
                            aufmassx = aufmassx.Replace(",", ".");
                            aufmassy = changeProfil.Cplusstaer.ToString();
                            aufmassy = aufmassy.Replace(",", ".");
                            // PRFWS codes 0 to 9 map to labels, and any other code leaves the cell
                            // empty. The imported machining text further down uses the same
                            // labels, in the code order of GetPRFWSFromText, so a matching pair
                            // shows identical text in both columns.
                            if (changeProfil.Prfws == 0)
                            {
                                beschicht_new = this.Translate(9386, "Ohne Berücksichtigung") ;
                            }
                            if (changeProfil.Prfws == 1)
                            {
                                beschicht_new = this.Translate(9387, "Fräsen in Platte") ;
                            }
                            if (changeProfil.Prfws == 2)
                            {
                                beschicht_new = this.Translate(9388, "Beleimung von Dünnkanten (ABS, Furnier, etc.)") ;
                            }
                            if (changeProfil.Prfws == 3)
                            {
                                beschicht_new = this.Translate(9389, "Postforming") ;
                            }
                            if (changeProfil.Prfws == 4)
                            {
                                beschicht_new = this.Translate(9390, "Massivholzkante") ;
                            }
                            if (changeProfil.Prfws == 5)
                            {
                                beschicht_new = this.Translate(9391, "Post. Eigenfertigung") ;
                            }
                            if (changeProfil.Prfws == 6)
                            {
                                beschicht_new = this.Translate(9392, "Softforming") ;
                            }
                            if (changeProfil.Prfws == 7)
                            {
                                beschicht_new = this.Translate(9393, "Fräsen + Beleimen") ;
                            }
                            if (changeProfil.Prfws == 8)
                            {
                                beschicht_new = this.Translate(9394, "Massivholzkante + Fräsen") ;
                            }
                            if (changeProfil.Prfws == 9)
                            {
                                beschicht_new = this.Translate(5439, "Beleimung+Vorformatieren") ;
                            }
                        }
                        else
                        {
                            // Without a pick, the profile is read with ReadLowestThk on the
                            // replacement name. When that finds nothing, the database column stays
                            // empty and NewProfile keeps its earlier value.
                            Profil prof = new Profil(this._sqlConnect);

                            if (prof.ReadLowestThk(this._profile) > 0)
                            {
                                if (this._profileitem != null)
                                {
                                    this._profileitem.NewProfile = prof;
                                }
                                thk = prof.Prfde.ToString();
                                thk = thk.Replace(",", ".");
                                profmat = prof.Prfmat;
                                des2 = ((MatSurfProfil)prof).Text;
                                orderid = ((MatSurfProfil)prof).OrderId;
                                anbieter_new = ((MatSurfProfil)prof).Producer;
                                bestellnr_new = ((MatSurfProfil)prof).Bestellung;

                                aufmassx = prof.Prfhgt.ToString();
                                aufmassx = aufmassx.Replace(",", ".");
                                aufmassy = prof.Cplusstaer.ToString();
                                aufmassy = aufmassy.Replace(",", ".");
                                if (prof.Prfws == 0)
                                {
                                    beschicht_new = this.Translate(9386, "Ohne Berücksichtigung") ;
                                }
                                if (prof.Prfws == 1)
                                {
                                    beschicht_new = this.Translate(9387, "Fräsen in Platte");
                                }
                                if (prof.Prfws == 2)
                                {
                                    beschicht_new = this.Translate(9388, "Beleimung von Dünnkanten (ABS, Furnier, etc.)");
                                }
                                if (prof.Prfws == 3)
                                {
                                    beschicht_new = this.Translate(9389, "Postforming") ;
                                }
                                if (prof.Prfws == 4)
                                {
                                    beschicht_new = this.Translate(9390, "Massivholzkante");
                                }
                                if (prof.Prfws == 5)
                                {
                                    beschicht_new = this.Translate(9391, "Post. Eigenfertigung") ;
                                }
                                if (prof.Prfws == 6)
                                {
                                    beschicht_new = this.Translate(9392, "Softforming");
                                }
                                if (prof.Prfws == 7)
                                {
                                    beschicht_new = this.Translate(9393, "Fräsen + Beleimen");
                                }
                                if (prof.Prfws == 8)
                                {
                                    beschicht_new = this.Translate(9394, "Massivholzkante + Fräsen");
                                }
                                if (prof.Prfws == 9)
                                {
                                    beschicht_new = this.Translate(5439, "Beleimung+Vorformatieren") ;
                                }
                            }
                        }
                    }

                    // The supplier and order number on the imported side come from the item as
                    // received.
                    anbieter = this._profileitem.ProfilProducer;
                    bestellnr = this._profileitem.ProfilBestellnummer;

                    // The imported machining text is matched without regard to case against the
                    // same ten phrases as GetPRFWSFromText, and each gets the label of its code.
                    // Unknown text leaves the cell empty here, whereas GetPRFWSFromText would turn
                    // it into code 0.
                    if (string.Compare(_profileitem.ProfileMachining, "undefined", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9386, "Ohne Berücksichtigung");
                    }
                    if (string.Compare(_profileitem.ProfileMachining, "machined", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9387, "Fräsen in Platte");
                    }
                    if (string.Compare(_profileitem.ProfileMachining, "edgebanded", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9388, "Beleimung von Dünnkanten (ABS, Furnier, etc.)");
                    }
                    if (string.Compare(_profileitem.ProfileMachining, "pre-existing", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9389, "Postforming");
                    }
                    if (string.Compare(_profileitem.ProfileMachining, "solid", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9390, "Massivholzkante");
                    }
                    if (string.Compare(_profileitem.ProfileMachining, "postforming", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9391, "Post. Eigenfertigung");
                    }
                    if (string.Compare(_profileitem.ProfileMachining, "softforming", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9392, "Softforming");
                    }
                    if (string.Compare(_profileitem.ProfileMachining, "machined and edgebanded", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9393, "Fräsen + Beleimen");
                    }
                    if (string.Compare(_profileitem.ProfileMachining, "solid and machined", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(9394, "Massivholzkante + Fräsen");
                    }
                    if (string.Compare(_profileitem.ProfileMachining, "edgebanded and preformated", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        beschicht = this.Translate(5439, "Beleimung+Vorformatieren");
                    }

                    if (this._profileitem != null)
                    {
                        // Name row first, pairing the imported profile name with the current
                        // replacement name, which shows even when the lookup failed.
                        this.attributeGrid.AddToAttributeList(this.Translate(1219, "Name"), this._profileitem.ProfileName, this._profile);
                        this.attributeGrid.AddToAttributeList(this.Translate(9359, "Bezeichnung 1"), this._profileitem.ProfileDescription1, des2) ;
                        this.attributeGrid.AddToAttributeList(this.Translate(9360, "Bezeichnung 2"), this._profileitem.ProfileDescription2, orderid) ;
                        this.attributeGrid.AddToAttributeList(this.Translate(9368, "Dicke"), this._profileitem.ProfileThickness, thk) ;
                        this.attributeGrid.AddToAttributeList(this.Translate(9414, "Profilmaterial"), this._profileitem.ProfileMaterial, profmat) ;
                        this.attributeGrid.AddToAttributeList(this.Translate(10390, "Profilbearbeitung"), beschicht, beschicht_new) ;
                        // The imported purchased height is shown as the original string beside the
                        // database Prfhgt.
                        this.attributeGrid.AddToAttributeList(this.Translate(9367, "Höhe Einkauf"), this._profileitem.ProfileHeightpurchased, aufmassx) ;
                        this.attributeGrid.AddToAttributeList(this.Translate(11596, "Zusätzl. Aufmaß auf Trägermaterial"), this._profileitem.ProfileOffset, aufmassy) ;
                        this.attributeGrid.AddToAttributeList(this.Translate(10281, "Anbieter"), anbieter, anbieter_new);
                        this.attributeGrid.AddToAttributeList(this.Translate(9361, "Bestellnummer"), bestellnr, bestellnr_new);
                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillProfileAttributeList Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Returns the current replacement profile name without touching any flag.
        /// </summary>
        public string GetNewProfile()
        {
            return this._profile ;
        }

        /// <summary>
        /// Returns the database profile last stored on the item by FillProfileAttributeList, or
        /// null when no profile item is loaded.
        /// </summary>
        public Profil GetNewProfileItem()
        {
            Profil _retval = null ;
            try
            {
                if (this._profileitem != null)
                {
                    _retval = this._profileitem.NewProfile ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> GetNewProfileItem Error:" + ex.ToString()) ;
            }
            return _retval ;
        }
        #endregion

        #region FillProperty..., SetNewWorkgroup... + GetNewWorkgroup...

        /// <summary>
        /// Entry point for mode 4. There is no filter or image handling, only the item, both names
        /// and the rebuild. FillWorkgroupProperties and FillWorkgroupAttributes rely on
        /// _workgroupitem being set here first.
        /// </summary>
        public void FillPropertyWorkgroup(CustomManufacturingWorkgroupItem _item)
        {
            try
            {
                this._workgroupitem = _item ;
                this.Name = _item.WorkgroupName ;
                this._workgroup = _item.NewWorkgroupName ;
                this.CreateProperties(4) ;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillPropertyWorkgroup Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Sets the replacement workgroup from outside: the name field, the item's NewWorkgroupName
        /// and the combo selection. The machining list is not refilled by this call.
        /// </summary>
        public void SetNewWorkgroupItem(string _changeWorkgroup)
        {
            try
            {
                this._workgroup = _changeWorkgroup ;
                if (this._workgroupitem != null)
                {
                    this._workgroupitem.NewWorkgroupName = _changeWorkgroup ;
                }
                if (this.fcbworkgroup != null)
                {
                    this.fcbworkgroup.SelectItemByName(_changeWorkgroup) ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> SetNewWorkgroupItem Error:" + ex.ToString()) ;
            }
        }


        /// <summary>
        /// Builds the machining group as a list expander that receives the database connection and
        /// the imported workgroup item. It is kept in workgroupattributeGrid so that a typed
        /// workgroup name can refill it later.
        /// </summary>
        private GroupPropertyViewModel FillWorkgroupAttributes()
        {
            ManufactoringImportDataListPropertyGridExpanderViewModel retValue = null ;
            try
            {
                // If this constructor throws, null is returned and CreateProperties fails when it
                // sets the group's icon.
                retValue = new ManufactoringImportDataListPropertyGridExpanderViewModel(this._sqlConnect, this._workgroupitem);
                if (retValue != null)
                {
                    retValue.Label = this.Translate(5056, "Bearbeitungen");
                    retValue.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRSITES) ;
                    this.workgroupattributeGrid = retValue;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillWorkgroupAttributes Error:" + ex.ToString()) ;
            }
            return retValue ;
        }


        /// <summary>
        /// Refills the machining list after a workgroup name is typed. The grid is cleared, every
        /// workgroup entry stored under the new name is read and handed over as the comparison set,
        /// and then the grid is rebuilt. A null name leaves the grid cleared.
        /// </summary>
        private void FillWorkgroupAttributeList()
        {
            try
            {
                if (this.workgroupattributeGrid != null)
                {
                    this.workgroupattributeGrid.ClearGrid() ;
                    if (this._workgroup != null)
                    {
                        WorkgroupCollection wmcoll = new WorkgroupCollection(this._sqlConnect);

                        IEnumerable<IWorkgroup> wmitems = wmcoll.GetimosDataCollection(this._workgroup);
                        this.workgroupattributeGrid.FillCompareCollection(wmitems);
                        this.workgroupattributeGrid.RefillPropertyGrid();
                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillWorkgroupAttributeList Error:" + ex.ToString()) ;
            }
        }


        /// <summary>
        /// Returns the current replacement workgroup name.
        /// </summary>
        public string GetNewWorkgroup()
        {
            return this._workgroup ;
        }
        #endregion

        #region FillProperty..., SetNewConnector... + GetNewConnectorName... + GetNewConnectorItem...
        /// <summary>
        /// Entry point for mode 5. The item and both names must be stored before the rebuild,
        /// because the connector builders read _connectoritem and _connector.
        /// </summary>
        public void FillPropertyConnector(CustomManufacturingConnectorItem _item)
        {
            try
            {
                this._connectoritem = _item ;
                this.Name = _item.ConnectorName ;
                this._connector = _item.NewConnectorName ;
                this.CreateProperties(5) ;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillPropertyConnector Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Sets the replacement connector from outside: the name field, the item's NewConnectorName
        /// and the combo selection. The attribute and characteristic lists are not refilled by this
        /// call.
        /// </summary>
        public void SetNewConnectorItem(string _changeConnector)
        {
            try
            {
                this._connector = _changeConnector ;
                if (this._connectoritem != null)
                {
                    this._connectoritem.NewConnectorName = _changeConnector ;
                }
                if (this.fcbconnector != null)
                {
                    this.fcbconnector.SelectItemByName(_changeConnector) ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> SetNewConnectorItem Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Same construction as FillMaterialAttributes: a new 'Eigenschaften' group and a new
        /// attributeGrid, filled by FillConnectorAttributeList.
        /// </summary>
        private GroupPropertyViewModel FillConnectorAttributes()
        {
            try
            {
                this.groupAttributes = new GroupWithUserControlPropertyViewModel();

                if (this.groupAttributes != null)
                {
                    this.groupAttributes.Label = this.Translate(1365, "Eigenschaften");
                    this.attributeGrid = new ManufactoringImportDataAttributeGridViewModel();
                    this.FillConnectorAttributeList();
                    this.groupAttributes.SnapIn = this.attributeGrid;
                    this.groupAttributes.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillConnectorAttributes Error:" + ex.ToString()) ;
            }

            return this.groupAttributes ;
        }

        /// <summary>
        /// Comparison list for a connector. Each row pairs a value from the imported item with the
        /// matching field of the database connector read by _connector. A successful read stores
        /// that connector as the item's NewConndesc for GetNewConnectorItem. Otherwise the database
        /// column stays empty apart from the name.
        /// </summary>
        private void FillConnectorAttributeList()
        {
            try
            {
                if (this.attributeGrid != null && this._connectoritem != null)
                {
                    this.attributeGrid.ClearAttributeList() ;

                    string connector_id = string.Empty;
                    string order_id = string.Empty;
                    string connector_text = string.Empty;
                    string connector_type = string.Empty;
                    string conncon_text = string.Empty;
                    string photo = string.Empty;
                    string color = string.Empty;
                    string weight = string.Empty;
                    string valid = string.Empty;
                    string std2 = string.Empty;


                    // A null replacement name skips the database read.
                    if (this._connector != null)
                    {
                        ConnDesc connector = new ConnDesc(this._sqlConnect);

                        if (connector.Read(this._connector) > 0)
                        {
                            if (this._connectoritem != null)
                            {
                                // NewConndesc changes only when the read succeeds, so a failed
                                // lookup leaves the earlier connector in place.
                                this._connectoritem.NewConndesc = connector;
                            }
                            connector_id = connector.Article_Id;
                            order_id = connector.Order_Id;
                            connector_text = connector.Text_Short;
                            connector_type = connector.Conntype;
                            conncon_text = connector.Supplier;
                            photo = connector.Photo;
                            color = connector.Color;
                            weight = connector.SWeight;
                            // The validity date is formatted with the current culture, while the
                            // imported ValidUntil is shown as received.
                            valid = connector.Valid_Until_Date.ToString();
                            // The function element is converted to text and looked up in
                            // GetCharacteristicString, the same table used for the imported
                            // characteristic, so both columns use the same labels.
                            std2 = GetCharacteristicString(connector.FuncElem.ToString());
                        }
                    }

                    // Rows in fixed order. The Name row pairs the imported connector name with the
                    // current replacement name.
                    this.attributeGrid.AddToAttributeList(this.Translate(1219, "Name"), this._connectoritem.ConnectorName, this._connector);
                    // The imported characteristic is translated the same way as the database
                    // function element, so a code outside the table shows as empty on both sides.
                    this.attributeGrid.AddToAttributeList(this.Translate(2519, "Beschlagtyp"), GetCharacteristicString(this._connectoritem.Characteristic), std2);
                    this.attributeGrid.AddToAttributeList(this.Translate(10279, "Artikelnummer"), this._connectoritem.ArticleID, connector_id);
                    this.attributeGrid.AddToAttributeList(this.Translate(10280, "Bestellnummer"), this._connectoritem.OrderID, order_id);
                    this.attributeGrid.AddToAttributeList(this.Translate(9359, "Bezeichnung 1"), this._connectoritem.ConnectorDescription1, connector_text) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(9360, "Bezeichnung 2"), this._connectoritem.ConnectorDescription2, connector_type) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(10281, "Anbieter"), this._connectoritem.Supplier, conncon_text) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(7112, "Farbe"), this._connectoritem.Color, color) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(12307, "Gewicht in g"), this._connectoritem.Weight, weight) ;
                    this.attributeGrid.AddToAttributeList(this.Translate(10278, "Gültig bis"), this._connectoritem.ValidUntil, valid) ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillConnectorAttributeList Error:" + ex.ToString()) ;
            }
        }



        /// <summary>
        /// Builds the 'Merkmale' group around a new merkmalGrid and fills it right away; the grid
        /// replaces any earlier one.
        /// </summary>
        private GroupPropertyViewModel FillConnectorMerkmale()
        {
            try
            {
                this.groupMerkmale = new GroupWithUserControlPropertyViewModel();

                if (this.groupMerkmale != null)
                {
                    this.groupMerkmale.Label = this.Translate(10262, "Merkmale");
                    this.merkmalGrid = new ManufactoringImportDataMerkmalGridViewModel();
                    this.FillConnectorMerkmalList();
                    this.groupMerkmale.SnapIn = this.merkmalGrid;
                    this.groupMerkmale.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillConnectorMerkmale Error:" + ex.ToString()) ;
            }

            return this.groupMerkmale ;
        }

        /// <summary>
        /// Lists the connector's characteristics from two sources: the database extra rows stored
        /// under the replacement name, then the attributes carried on the imported item. The grid
        /// is cleared first. With no item loaded it stays empty, and an empty replacement name
        /// skips only the database rows.
        /// </summary>
        private void FillConnectorMerkmalList()
        {
            try
            {
                if (this.merkmalGrid != null)
                {
                    // Clearing before either source is read keeps rows of a previous connector out
                    // of the list.
                    this.merkmalGrid.ClearAttributeList() ;
                    if (this._connectoritem != null)
                    {
                        if (this._connector != null && !string.IsNullOrEmpty(this._connector))
                        {
                            // Itemliste der Connector_extra
                            ConnExtraCollection connexcoll = new ConnExtraCollection(this._sqlConnect);
                            IEnumerable<IConnExtra> connexlist = connexcoll.GetimosDataCollection(this._connector);
                            // auslesen aus optix_connector_extra
                            int index = 0;
                            // Database rows pass empty strings in the second and third arguments
                            // and the translated attribute with its value in the fourth and fifth.
                            // Their numbering starts at 0.
                            foreach (ConnExtra connex in connexlist.ToList())
                            {
                                string randale = string.Empty;
                                string ConnEx_Char = string.Empty;
                                // Each attribute key is translated with a separate database read
                                // per row.
                                string Attribute = this.GetAttributeTranslation(connex.Attribute);
                                string Connvalue = connex.Connvalue;

                                if (this.merkmalGrid != null)
                                    this.merkmalGrid.AddToMerkmalList(index, randale, ConnEx_Char, Attribute, Connvalue);
                                index++;
                            }
                        }

                        // Merkmale ausserhalb der Connector_extra auf dem Server 
                        if (this._connectoritem.ConnAttributes != null)
                        {
                            int index = 0;
                            // Imported attributes start numbering at 0 again and use the other
                            // argument pair: the translated name and value go in the second and
                            // third positions, and empty strings in the fourth and fifth.
                            foreach (KeyValuePair<string, string> kvpAttributes in this._connectoritem.ConnAttributes)
                            {
                                string attribute = this.GetAttributeTranslation(kvpAttributes.Key);
                                string attributevalue = kvpAttributes.Value;
                                string randale = string.Empty;
                                string connexchar = string.Empty;
                                if (this.merkmalGrid != null)
                                    this.merkmalGrid.AddToMerkmalList(index, attribute, attributevalue, randale, connexchar);
                                index++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillConnectorMerkmalList Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Finds the display name for an attribute key. A matching ConnExtraAttr row supplies a
        /// message number, which is translated with an empty fallback. Without a row the key itself
        /// is returned. If the lookup throws, the result is an empty string.
        /// </summary>
        private string GetAttributeTranslation(String _attribute)
        {
            string _retString = string.Empty ;
            try
            {
                ConnExtraAttr conexattr = new ConnExtraAttr(this._sqlConnect);
                // The key is matched with an equality filter on ATTRIBUTE; Read returns more than
                // zero when a row is found.
                if (conexattr.Read(new WhereTemplate[]
                    {
                        new WhereTemplate{ ID = "ATTRIBUTE", condition = WhereCondition.Equals, Value = _attribute }
                    }) > 0)
                {
                    // An empty fallback is passed, so a message number without a translation text
                    // produces an empty name.
                    _retString = Translation.Translate(conexattr.Msgnum, "") ;
                }
                else
                {
                    // With no matching row, the raw key is shown unchanged.
                    _retString = _attribute ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> GetAttributeTranslation Error:" + ex.ToString()) ;
            }
            return _retString ;

        }


        /// <summary>
        /// Maps a connector function code, given as decimal text, to its translated name. The match
        /// is an exact string comparison, so '01' or ' 1' find nothing. Codes outside the table,
        /// such as '15', '22' or '45', and null all return an empty string.
        /// </summary>
        private string GetCharacteristicString(String _input)
        {
            string _retString = string.Empty ;
            try
            {
                // A switch on a null string matches no case, so null falls through to the empty
                // default.
                switch (_input)
                {
                    case "0":
                        _retString = this.Translate(19290, "-") ;
                        break ;
                    case "1":
                        _retString = this.Translate(10331, "Fachbodenträger") ; // "Shelf Support"  
                        break ;
                    case "2":
                        _retString = this.Translate(10332, "Fachboden") ; // "Shelf"         
                        break ;
                    case "3":
                        _retString = this.Translate(10333, "Gehrungsverbinder") ; // "Mitre Connector"
                        break ;
                    case "4":
                        _retString = this.Translate(10334, "Griff") ; // "Handle"        
                        break ;
                    case "5":
                        _retString = this.Translate(10335, "Mittelseitenverbinder") ; // "Connector for middle"
                        break ;
                    case "6":
                        _retString = this.Translate(10336, "Drehtüren") ;  // "Swivel doors"   
                        break ;
                    case "7":
                        _retString = this.Translate(10337, "Eckverbinder") ; // "Corner Connector"
                        break ;
                    case "8":
                        _retString = this.Translate(5838, "Rückwandverbinder") ; // "Back panel connector"
                        break ;
                    case "9":
                        _retString = this.Translate(5839, "Schrankaufhänger") ; // "Cabinet hanger"  
                        break ;
                    case "10":
                        _retString = this.Translate(5840, "Falt-/Schiebetür") ; // "Folding / sliding door"
                        break ;
                    case "11":
                        _retString = this.Translate(5841, "Schubkasten Eigenfertigung") ; // "in-house production"
                        break ;
                    case "12":
                        _retString = this.Translate(5842, "Schubkasten Tablarauszug") ; // "Drawer shelf extract"
                        break ;
                    case "13":
                        _retString = this.Translate(5843, "Schubkasten Vierseitenzargensystem") ; // "Drawer Fourseal system"
                        break ;
                    case "14":
                        _retString = this.Translate(5844, "Schubkasten Dreiseitenzargensystem") ; // "Drawer three-sided subframe system"
                        break ;
                    case "16":
                        _retString = this.Translate(5846, "Schubkasten Zweiseitenrelingsystem") ; // "drawer two-sided railing system"
                        break ;
                    case "17":
                        _retString = this.Translate(5847, "Schubkasten Schließsystem") ; // "drawer closing system"
                        break ;
                    case "18":
                        _retString = this.Translate(5885, "Schubkasten: Dreiseitenzargensystem 25mm") ; // "drawer: three-way case system 25mm"
                        break ;
                    case "19":
                        _retString = this.Translate(5890, "Schubkasten: Innenkasten") ; // "Drawer: inner box"
                        break ;
                    case "20":
                        _retString = this.Translate(5891, "Schubkasten: Innenkasten 25mm") ; // "drawer: inner box 25mm"
                        break ;
                    case "21":
                        _retString = this.Translate(4911, "Schubkasten: Servosystem") ; // "drawer: servo system"
                        break ;
                    case "30":
                        _retString = this.Translate(5973, "Schloss") ; // lock
                        break ;
                    case "31":
                        _retString = this.Translate(4955, "Dämpfer") ; // damper
                        break ;
                    case "40":
                        _retString = this.Translate(4953, "Klappen") ; // flaps
                        break ;
                    case "50":
                        _retString = this.Translate(4937, "Rollläden") ; // rollers
                        break ;
                    case "60":
                        _retString = this.Translate(4935, "Transportclip") ; // transport clip
                        break ;
                    case "70":
                        _retString = this.Translate(4886, "Stollenscharnier") ; // bar hinge
                        break ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> GetCharacteristicString Error:" + ex.ToString()) ;
            }
            return _retString ;
        }

        /// <summary>
        /// Returns the current replacement connector name.
        /// </summary>
        public string GetNewConnector()
        {
            return this._connector ;
        }

        /// <summary>
        /// Returns the database connector last stored on the item by FillConnectorAttributeList, or
        /// null when no connector item is loaded.
        /// </summary>
        public ConnDesc GetNewConnectorItem()
        {
            ConnDesc _retval = null ;
            try
            {
                if (this._connectoritem != null)
                {
                    _retval = this._connectoritem.NewConndesc ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> GetNewConnectorItem Error:" + ex.ToString()) ;
            }

            return _retval ;
        }

        #endregion

        #region FillOrder....

        /// <summary>
        /// Entry point for mode 3. Each order value is copied into its editable field before the
        /// rebuild. A null item does nothing at all and leaves the grid and NameEnabled as they
        /// were.
        /// </summary>
        public void FillPropertyOrder(CustomManufacturingOrderItem _item)
        {
            try
            {
                if (_item != null)
                {
                    // The labels are loaded first, because the colour and info groups built by
                    // CreateProperties read them.
                    this.FillInfoFieldNames();
                    // The name box is unlocked here, for orders; the constructor is the only other
                    // place that sets NameEnabled, to false.
                    this.NameEnabled = true ;
                    this._orderitem = _item;
                    this._valueOrderCommission = _item.Commission;
                    this._valueOrderItemnum = _item.Itemnum;
                    this._valueOrderClient = _item.Client;
                    this._valueOrderSeries = _item.Series;
                    this._valueOrderCustomer = _item.Customer;
                    this._valueOrderEmplyee = _item.Emplyee;
                    this._valueOrderShorttext = _item.Shorttext;
                    this._valueOrderDescription = _item.Description;
                    this._valueOrderShippingdate = _item.Shippingdate;
                    this._valueOrderDeliverydate = _item.Deliverydate;
                    this._valueOrderInfo01 = _item.Info01;
                    this._valueOrderInfo02 = _item.Info02;
                    this._valueOrderInfo03 = _item.Info03;
                    this._valueOrderInfo04 = _item.Info04;
                    this._valueOrderInfo05 = _item.Info05;
                    this._valueOrderInfo06 = _item.Info06;
                    this._valueOrderInfo07 = _item.Info07;
                    this._valueOrderInfo08 = _item.Info08;
                    this._valueOrderInfo09 = _item.Info09;
                    this._valueOrderInfo10 = _item.Info10;
                    this._valueOrderInfo11 = _item.Info11;
                    this._valueOrderInfo12 = _item.Info12;
                    this._valueOrderInfo13 = _item.Info13;
                    this._valueOrderInfo14 = _item.Info14;
                    this._valueOrderInfo15 = _item.Info15;
                    this._valueOrderOrderDateCreate = _item.OrderDateCreate;
                    this._valueOrderOrderDateLastChange = _item.OrderDateLastChange;

                    this.Name = _item.OrderName ;
                    this.CreateProperties(3) ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillPropertyOrder Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Returns the text of the name box, which GetNewOrderItem also uses as the new order name.
        /// </summary>
        public string GetNewOrderName()
        {
            return this.SaveAsName ;
        }


        /// <summary>
        /// Builds a new order item from the name box and the edited fields instead of changing the
        /// loaded item. The loaded _orderitem is left untouched, so IsManufactoringDataChanged
        /// still compares against the original name. Only the exception path returns null.
        /// </summary>
        public CustomManufacturingOrderItem GetNewOrderItem()
        {
            CustomManufacturingOrderItem _retval = null ;
            try
            {
                CustomManufacturingOrderItem item = new CustomManufacturingOrderItem();

                item.OrderName = this.SaveAsName;
                item.Commission = this._valueOrderCommission;
                item.Itemnum = this._valueOrderItemnum;
                item.Client = this._valueOrderClient;
                item.Series = this._valueOrderSeries;
                item.Customer = this._valueOrderCustomer;
                item.Emplyee = this._valueOrderEmplyee;
                item.Shorttext = this._valueOrderShorttext;
                item.Description = this._valueOrderDescription;
                item.Shippingdate = this._valueOrderShippingdate;
                item.Deliverydate = this._valueOrderDeliverydate;
                item.Info01 = this._valueOrderInfo01;
                item.Info02 = this._valueOrderInfo02;
                item.Info03 = this._valueOrderInfo03;
                item.Info04 = this._valueOrderInfo04;
                item.Info05 = this._valueOrderInfo05;
                item.Info06 = this._valueOrderInfo06;
                item.Info07 = this._valueOrderInfo07;
                item.Info08 = this._valueOrderInfo08;
                item.Info09 = this._valueOrderInfo09;
                item.Info10 = this._valueOrderInfo10;
                item.Info11 = this._valueOrderInfo11;
                item.Info12 = this._valueOrderInfo12;
                item.Info13 = this._valueOrderInfo13;
                item.Info14 = this._valueOrderInfo14;
                item.Info15 = this._valueOrderInfo15;
                item.OrderDateCreate = this._valueOrderOrderDateCreate;
                item.OrderDateLastChange = this._valueOrderOrderDateLastChange;
                // The new item is always marked changed, whether or not any field was edited.
                item.IsChanged = true;

                _retval = item;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> GetNewOrderItem Error:" + ex.ToString()) ;
            }
            return _retval ;
        }

        /// <summary>
        /// Loads the fifteen info labels from the IMOS-SETTINGS section: NAME_ORDERCOLOUR1 to 5
        /// into _nameInfo1 to 5, and NAME_ORDERINFO1 to 10 into _nameInfo6 to 15. An empty setting
        /// falls back to 'Info n', with n the box's position, so an empty NAME_ORDERINFO3 gives
        /// 'Info 8'.
        /// </summary>
        private void FillInfoFieldNames()
        {
            IimosAPIInterface api = null ;
            try
            {
                // Without the API service the labels keep their current values, which are the
                // defaults or those read on an earlier call.
                ServiceLocator.TryResolve(out api);
                if (api != null)
                {
                    // Each setting is written straight into its field through the out argument, so
                    // the empty check has to follow each read. An exception part-way keeps the
                    // labels already read.
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR1", "", out this._nameInfo1);
                    if (string.IsNullOrEmpty(this._nameInfo1))
                        this._nameInfo1 = "Info 1";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR2", "", out this._nameInfo2);
                    if (string.IsNullOrEmpty(this._nameInfo2))
                        this._nameInfo2 = "Info 2";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR3", "", out this._nameInfo3);
                    if (string.IsNullOrEmpty(this._nameInfo3))
                        this._nameInfo3 = "Info 3";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR4", "", out this._nameInfo4);
                    if (string.IsNullOrEmpty(this._nameInfo4))
                        this._nameInfo4 = "Info 4";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERCOLOUR5", "", out this._nameInfo5);
                    if (string.IsNullOrEmpty(this._nameInfo5))
                        this._nameInfo5 = "Info 5";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO1", "", out this._nameInfo6);
                    if (string.IsNullOrEmpty(this._nameInfo6))
                        this._nameInfo6 = "Info 6";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO2", "", out this._nameInfo7);
                    if (string.IsNullOrEmpty(this._nameInfo7))
                        this._nameInfo7 = "Info 7";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO3", "", out this._nameInfo8);
                    if (string.IsNullOrEmpty(this._nameInfo8))
                        this._nameInfo8 = "Info 8";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO4", "", out this._nameInfo9);
                    if (string.IsNullOrEmpty(this._nameInfo9))
                        this._nameInfo9 = "Info 9";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO5", "", out this._nameInfo10);
                    if (string.IsNullOrEmpty(this._nameInfo10))
                        this._nameInfo10 = "Info 10";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO6", "", out this._nameInfo11);
                    if (string.IsNullOrEmpty(this._nameInfo11))
                        this._nameInfo11 = "Info 11";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO7", "", out this._nameInfo12);
                    if (string.IsNullOrEmpty(this._nameInfo12))
                        this._nameInfo12 = "Info 12";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO8", "", out this._nameInfo13);
                    if (string.IsNullOrEmpty(this._nameInfo13))
                        this._nameInfo13 = "Info 13";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO9", "", out this._nameInfo14);
                    if (string.IsNullOrEmpty(this._nameInfo14))
                        this._nameInfo14 = "Info 14";
                    api.GetImosIniSetting("IMOS-SETTINGS", "NAME_ORDERINFO10", "", out this._nameInfo15);
                    if (string.IsNullOrEmpty(this._nameInfo15))
                        this._nameInfo15 = "Info 15";
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillInfoFieldNames Error:" + ex.ToString()) ;
            }
        }
        #endregion


        #region Mapping Auftragsprinzip
        /// <summary>
        /// Entry point for mode 6. The principle is both the displayed name and the current value
        /// of its favorite combo. A null item is only logged.
        /// </summary>
        public void FillPropertyMappingPrinciple(CustomManufacturingMappingItem _item)
        {
            try
            {
                this.Name = _item.MappingPrinciple;
                this._mappingprinciple = _item.MappingPrinciple;
                this.CreateProperties(6) ;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillPropertyMappingPrinciple Error:" + ex.ToString()) ;
            }
        }

        /// <summary>
        /// Sets the principle and selects it in the combo; this mode has no import item to update.
        /// </summary>
        public void SetNewMappingPrincipleItem(string _changeMappingPrinciple)
        {
            try
            {
                this._mappingprinciple = _changeMappingPrinciple ;
                if (this.fcbmappingPrinciple != null)
                {
                    this.fcbmappingPrinciple.SelectItemByName(_changeMappingPrinciple) ;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> SetNewMaterialItem Error:" + ex.ToString()) ;
            }
        }


        /// <summary>
        /// Returns the current mapping principle, whether it was picked, typed or set from outside.
        /// </summary>
        public string GetNewMappingPrinciple()
        {
            return this._mappingprinciple ;
        }
        #endregion


        /// <summary>
        /// Rebuilds the grid for one mode. The new groups are collected in a new collection, and
        /// the old ones are destroyed only after the whole set is built. An exception while
        /// building therefore leaves the previous grid in place. An unknown mode installs an empty
        /// grid.
        /// </summary>
        public void CreateProperties(int iMode)
        {
            try
            {
                ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
                // The name box is limited to 30 characters in every mode.
                this.NameMaxLength = 30;

                if (iMode == 0)
                {
                    // The base-settings group comes first. It creates fcbmaterial and the action
                    // combo and needs _materialitem, which FillPropertyMat has set.
                    GroupPropertyViewModel matinv = this.FillMaterialProperties();
                    matinv.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(matinv);

                    // A new quick-select group is built on every rebuild with the current
                    // whereFilter and subscribed to the pick handler.
                    this._quickselectVMMaterial = new ManufactoringImportDataQuickSelectGroupPropertyGridViewModel(this._sqlConnect, iMode, this.whereFilter);
                    this._quickselectVMMaterial.SelectedCustomMaterialNodeChanged += this._quickselectVMMaterial_SelectedCustomMaterialNodeChanged;
                    // The quick-select is shown only while the material action index is 10. With
                    // no item loaded, its default visibility is kept.
                    if (this._materialitem != null)
                    {
                        if (this._materialitem.MaterialAction == 10)
                        {
                            this._quickselectVMMaterial.IsVisible = true ;
                        }
                        else
                        {
                            this._quickselectVMMaterial.IsVisible = false ;
                        }
                    }
                    this._quickselectVMMaterial.IsExpanded = true;
                    properties.Add(this._quickselectVMMaterial);

                    string description = string.Empty;
                    // The attribute group comes last. Building it reads the replacement material
                    // from the database and stores it on the item.
                    GroupPropertyViewModel matinfo = this.FillMaterialAttributes();
                    matinfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(matinfo);
                }

                // Same three groups as mode 0, for a surface: base settings, filtered
                // quick-select, attribute comparison.
                if (iMode == 1)
                {
                    GroupPropertyViewModel surfinv = this.FillSurfaceProperties();
                    surfinv.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(surfinv);

                    // The surface quick-select is shown only while the surface action index is 10.
                    this._quickselectVMSurface = new ManufactoringImportDataQuickSelectGroupPropertyGridViewModel(this._sqlConnect, iMode, this.whereFilter);
                    this._quickselectVMSurface.SelectedCustomSurfaceNodeChanged += this._quickselectVMSurface_SelectedCustomSurfaceNodeChanged;
                    if (this._surfaceitem != null)
                    {
                        if (this._surfaceitem.SurfaceAction == 10)
                        {
                            this._quickselectVMSurface.IsVisible = true ;
                        }
                        else
                        {
                            this._quickselectVMSurface.IsVisible = false ;
                        }
                    }
                    this._quickselectVMSurface.IsExpanded = true;
                    properties.Add(this._quickselectVMSurface);

                    GroupPropertyViewModel surfinfo = this.FillSurfaceAttributes();
                    surfinfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(surfinfo);
                }
                // Same three groups for a profile. The quick-select uses the thickness, machining
                // and height filter from FillPropertyProfile.
                if (iMode == 2)
                {
                    GroupPropertyViewModel pofinv = this.FillProfileProperties();
                    pofinv.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(pofinv);

                    this._quickselectVMProfil = new ManufactoringImportDataQuickSelectGroupPropertyGridViewModel(this._sqlConnect, iMode, this.whereFilter);
                    this._quickselectVMProfil.SelectedCustomProfilNodeChanged += this._quickselectVMProfil_SelectedCustomProfilNodeChanged;
                    if (this._profileitem != null)
                    {
                        if (this._profileitem.ProfilAction == 10)
                        {
                            this._quickselectVMProfil.IsVisible = true ;
                        }
                        else
                        {
                            this._quickselectVMProfil.IsVisible = false ;
                        }
                    }
                    this._quickselectVMProfil.IsExpanded = true;
                    properties.Add(this._quickselectVMProfil);

                    GroupPropertyViewModel profinfo = this.FillProfileAttributes();
                    profinfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(profinfo);
                }

                // Five groups in fixed order: base fields, dates, colour info, extra info and
                // history. The colour and info groups take the labels that FillPropertyOrder has
                // already loaded.
                if (iMode == 3)
                {
                    GroupPropertyViewModel order = this.FillOrderProperties();
                    order.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(order);
                    GroupPropertyViewModel termin = this.FillOrderTerminProperties();
                    termin.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(termin);
                    GroupPropertyViewModel farbinfo = this.FillOrderFarbinfoProperties();
                    farbinfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(farbinfo);
                    GroupPropertyViewModel zusatz = this.FillOrderZusatzinfoProperties();
                    zusatz.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(zusatz);
                    GroupPropertyViewModel verlauf = this.FillOrderVerlaufProperties();
                    verlauf.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(verlauf);
                }

                // Base settings with the workgroup combo, then the machining expander built from
                // the imported workgroup item.
                if (iMode == 4)
                {
                    GroupPropertyViewModel workin = this.FillWorkgroupProperties();
                    workin.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(workin);
                    // FillWorkgroupAttributes returns null if its expander could not be built, and
                    // setting the icon then throws into the catch below, keeping the old grid.
                    GroupPropertyViewModel workinfo = FillWorkgroupAttributes();
                    workinfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(workinfo);
                }

                // Base settings, the attribute comparison, then the characteristics list. Both
                // lists read the database for the replacement connector name.
                if (iMode == 5)
                {
                    GroupPropertyViewModel conin = this.FillConnectorProperties();
                    conin.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(conin);
                    GroupPropertyViewModel coninfo = this.FillConnectorAttributes();
                    coninfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(coninfo);
                    GroupPropertyViewModel conMerkmal = this.FillConnectorMerkmale();
                    conMerkmal.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(conMerkmal);
                }

                // A single group holding only the mapping-principle combo.
                if (iMode == 6)
                {
                    GroupPropertyViewModel conin = this.FillMappingProperties();
                    conin.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    properties.Add(conin);
                }

                // The old groups are destroyed only now that the new set is complete. The change
                // notifications then make bindings pick up the new collection and the grid's
                // visibility.
                this.DestroyProperties() ;
                this.Properties = properties ;
                this.OnPropertyChanged(() => this.Properties) ;
                this.OnPropertyChanged(() => this.PropertyGridVisible) ;
                // The image area is switched on for every mode, including those that never set an
                // image.
                this.IsImageVisibility = true;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> CreateProperties Error:" + ex.ToString()) ;
            }
        }


        #region Materialeinträge
        /// <summary>
        /// Runs when a material is picked in the quick-select group. The name is taken from the
        /// picked object, and the comparison list is refilled from that object without a database
        /// read. The item's NewMaterialName is not changed here; callers get the pick through
        /// GetNewMaterial and GetNewMaterialItem. A null pick is ignored.
        /// </summary>
        void _quickselectVMMaterial_SelectedCustomMaterialNodeChanged(Material myitem)
        {
            if (myitem != null)
            {
                this._material = ((MatSurfProfil)myitem).Name ;
                // Render data is loaded before GetRenderMatImage is called, so the preview is
                // built from the picked entry's Render_Prz. Image2 is cleared.
                this.LoadRenderData(((MatSurfProfil)myitem).Render_Prz) ;

                if (this.Image1 != null) this.Image1 = null;
                this.Image1 = this.GetRenderMatImage();
                this.Image2 = null;

                // bChanged true marks the grid's DataChanged.
                this.FillMatAttributeList(true, myitem) ;
            }
        }

        /// <summary>
        /// Surface pick: same steps as the material handler. The name and preview come from the
        /// picked object, and the list is refilled from it without a database read.
        /// </summary>
        void _quickselectVMSurface_SelectedCustomSurfaceNodeChanged(Surface myitem)
        {
            if (myitem != null)
            {
                this._surface = ((MatSurfProfil)myitem).Name ;
                this.LoadRenderData(((MatSurfProfil)myitem).Render_Prz) ;
                if (this.Image1 != null) this.Image1 = null;
                this.Image1 = this.GetRenderMatImage();
                this.Image2 = null;
                this.FillSurfAttributeList(true, myitem) ;
            }

        }

        /// <summary>
        /// Profile pick: same steps as the material handler. The profile list is refilled from the
        /// picked object, which also becomes the item's NewProfile.
        /// </summary>
        private void _quickselectVMProfil_SelectedCustomProfilNodeChanged(Profil myitem)
        {
            if (myitem != null)
            {
                this._profile = ((MatSurfProfil)myitem).Name ;

                this.LoadRenderData(((MatSurfProfil)myitem).Render_Prz) ;
                if (this.Image1 != null) this.Image1 = null ;
                this.Image1 = this.GetRenderMatImage();
                this.Image2 = null;
                this.FillProfileAttributeList(true, myitem) ;
            }
        }
        #endregion


        #region Properties
        /// <summary>
        /// Builds the 'Grundeinstellungen' group for a material. The favorite combo is created, and
        /// its visibility follows the action-index-10 rule. The group itself holds only the action
        /// combo and a spacer. The field keeps the combo reachable for SetNewMaterialItem, the
        /// change flags and SetComboBoxValue.
        /// </summary>
        private GroupPropertyViewModel FillMaterialProperties()
        {
            try
            {
                this._groupMaterial = new GroupPropertyViewModel();
                if (this._groupMaterial != null)
                {
                    this._groupMaterial.Label = this.Translate(19713, "Grundeinstellungen");
                    this._groupMaterial.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    // The favorite combo is keyed by FIELD_ID.MATERIAL, so GetComboBoxValue and
                    // SetStringValue serve it with _material.
                    this.fcbmaterial = this.CreateFavoriteEditableComboBox(1207, "Material", FIELD_ID.MATERIAL, null, EnumShare.FavoriteListType.MATERIAL) ;
                    // Material, surface, profile and workgroup share one action list from the
                    // data-list service.
                    this._combomaterialAction = this.CreateComboBox(24169, "Bearbeitungsoptionen", FIELD_ID.MATERIAL_ACTION, null, this._dataList.GetList(IMOSDATALIST_TYPE.MANUFACTORING_WORKGROUP_ACTION)) ;

                    // Reads _materialitem without a check, so FillPropertyMat must have stored the
                    // item. Otherwise the read throws, is logged, and a group with only its label
                    // and image is returned.
                    if (this._materialitem.MaterialAction == 10)
                    {
                        this.fcbmaterial.IsVisible = true ;
                    }
                    else
                    {
                        this.fcbmaterial.IsVisible = false ;
                    }
                    this._combomaterialAction.IsVisible = true ;
                    this._combomaterialAction.Enabled = true ;

                    // A spacer closes every group built by these methods.
                    this._groupMaterial.Properties.Add(this._combomaterialAction);
                    this._groupMaterial.Properties.Add(new EmptyPropertyViewModel());
                    
                    this._groupMaterial.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillMaterialProperties Error:" + ex.ToString()) ;
            }
            return this._groupMaterial;
        }

        /// <summary>
        /// Same structure as FillMaterialProperties, for a surface: the favorite combo is created
        /// and kept in a field, and the group holds the action combo and a spacer. _surfaceitem
        /// must already be set.
        /// </summary>
        private GroupPropertyViewModel FillSurfaceProperties()
        {
            try
            {
                this._groupSurface = new GroupPropertyViewModel();
                if (this._groupSurface != null)
                {
                    this._groupSurface.Label = this.Translate(19713, "Grundeinstellungen");
                    this._groupSurface.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    this.fcbsurface = this.CreateFavoriteEditableComboBox(9350, "Beschichtung", FIELD_ID.SURFACE, null, EnumShare.FavoriteListType.SURFACE) ;
                    this._comboSurfaceAction = this.CreateComboBox(24169, "Bearbeitungsoptionen", FIELD_ID.SURFACE_ACTION, null, this._dataList.GetList(IMOSDATALIST_TYPE.MANUFACTORING_WORKGROUP_ACTION)) ;

                    if (this._surfaceitem.SurfaceAction == 10)
                    {
                        this.fcbsurface.IsVisible = true ;
                    }
                    else
                    {
                        this.fcbsurface.IsVisible = false ;
                    }
                    this._comboSurfaceAction.IsVisible = true ;
                    this._comboSurfaceAction.Enabled = true ;

                    this.fcbsurface.IsVisible = true ;
                    this.fcbsurface.Enabled = true ;

                    this._groupSurface.Properties.Add(this._comboSurfaceAction);
                    this._groupSurface.Properties.Add(new EmptyPropertyViewModel());

                    this._groupSurface.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillSurfaceProperties Error:" + ex.ToString()) ;
            }
            return this._groupSurface;
        }

        /// <summary>
        /// Same structure for a profile; _profileitem must already be set by FillPropertyProfile.
        /// </summary>
        private GroupPropertyViewModel FillProfileProperties()
        {
            try
            {
                this._groupProfile = new GroupPropertyViewModel();
                if (this._groupProfile != null)
                {
                    this._groupProfile.Label = this.Translate(19713, "Grundeinstellungen");
                    this._groupProfile.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    this.fcbprofile = this.CreateFavoriteEditableComboBox(1205, "Profilname", FIELD_ID.PROFILE, null, EnumShare.FavoriteListType.ModelProfile) ;
                    this._comboProfilAction = this.CreateComboBox(24169, "Bearbeitungsoptionen", FIELD_ID.PROFILE_ACTION, null, this._dataList.GetList(IMOSDATALIST_TYPE.MANUFACTORING_WORKGROUP_ACTION)) ;

                    if (this._profileitem.ProfilAction == 10)
                    {
                        this.fcbprofile.IsVisible = true ;
                    }
                    else
                    {
                        this.fcbprofile.IsVisible = false ;
                    }
                    this._comboProfilAction.IsVisible = true ;
                    this._comboProfilAction.Enabled = true ;

                    this.fcbprofile.IsVisible = true ;
                    this.fcbprofile.Enabled = true ;

                    this._groupProfile.Properties.Add(this._comboProfilAction);
                    this._groupProfile.Properties.Add(new EmptyPropertyViewModel());

                    this._groupProfile.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillProfileProperties Error:" + ex.ToString()) ;
            }
            return this._groupProfile;
        }

        /// <summary>
        /// Base settings for a workgroup. Here the favorite combo is added to the group next to the
        /// action combo, so the replacement is chosen by name and not through a quick-select. The
        /// combo is shown only while the workgroup action index is 10.
        /// </summary>
        private GroupPropertyViewModel FillWorkgroupProperties()
        {
            try
            {
                this._groupWorkgroup = new GroupPropertyViewModel();
                if (this._groupWorkgroup != null)
                {
                    this._groupWorkgroup.Label = this.Translate(19713, "Grundeinstellungen");
                    this._groupWorkgroup.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    // The combo is keyed by FIELD_ID.WORKGROUP; a name typed into it goes through
                    // SetStringValue and refills the machining list.
                    this.fcbworkgroup = this.CreateFavoriteEditableComboBox(10017, "Bearbeitungsgruppe", FIELD_ID.WORKGROUP, null, EnumShare.FavoriteListType.ManufactoringWorkgroups) ;

                    if (this._workgroupitem.WorkgroupAction == 10)
                    {
                        this.fcbworkgroup.IsVisible = true ;
                    }
                    else
                    {
                        this.fcbworkgroup.IsVisible = false ;
                    }
                    this.fcbworkgroup.Enabled = true ;
                    this._comboworkgroupAction = this.CreateComboBox(24169, "Bearbeitungsoptionen", FIELD_ID.WORKGROUP_ACTION, null, this._dataList.GetList(IMOSDATALIST_TYPE.MANUFACTORING_WORKGROUP_ACTION)) ;

                    if (this._workgroupitem.WorkgroupAction == 10)
                    {
                        this.fcbworkgroup.IsVisible = true ;
                    }
                    else
                    {
                        this.fcbworkgroup.IsVisible = false ;
                    }
                    this._comboworkgroupAction.IsVisible = true ;
                    this._comboworkgroupAction.Enabled = true ;

                    this._groupWorkgroup.Properties.Add(this._comboworkgroupAction);
                    // Order in the group: action combo first, then the workgroup combo, then a
                    // spacer.
                    this._groupWorkgroup.Properties.Add(this.fcbworkgroup);
                    this._groupWorkgroup.Properties.Add(new EmptyPropertyViewModel());

                    this._groupWorkgroup.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillWorkgroupProperties Error:" + ex.ToString()) ;
            }
            return this._groupWorkgroup;
        }

        /// <summary>
        /// Base settings for a connector: the action combo from the connector action list, then the
        /// favorite combo, then a spacer. The favorite combo is shown only while the connector
        /// action index is 10.
        /// </summary>
        private GroupPropertyViewModel FillConnectorProperties()
        {
            try
            {
                this._groupConnector = new GroupPropertyViewModel();
                if (this._groupConnector != null)
                {
                    this._groupConnector.Label = this.Translate(19713, "Grundeinstellungen");
                    this._groupConnector.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    // The connector uses its own action list, MANUFACTORING_CONNECTOR_ACTION, not
                    // the shared workgroup action list.
                    this._comboconnectorAction = this.CreateComboBox(24169, "Bearbeitungsoptionen", FIELD_ID.CONNECTOR_ACTION, null, this._dataList.GetList(IMOSDATALIST_TYPE.MANUFACTORING_CONNECTOR_ACTION)) ;
                    this._comboconnectorAction.IsVisible = true ;
                    this._comboconnectorAction.Enabled = true ;

                    this.fcbconnector = this.CreateFavoriteEditableComboBox(10263, "Verbinder", FIELD_ID.CONNECTOR, null, EnumShare.FavoriteListType.CONNECTOR_DESC, null) ;

                    // Reads _connectoritem without a check, so FillPropertyConnector must have
                    // stored the item.
                    if (this._connectoritem.ConnectorAction == 10)
                    {
                        this.fcbconnector.IsVisible = true ;
                    }
                    else
                    {
                        this.fcbconnector.IsVisible = false ;
                    }
                    this.fcbconnector.Enabled = true ;

                    this._groupConnector.Properties.Add(this._comboconnectorAction);
                    this._groupConnector.Properties.Add(this.fcbconnector);
                    this._groupConnector.Properties.Add(new EmptyPropertyViewModel());

                    this._groupConnector.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillConnectorProperties Error:" + ex.ToString()) ;
            }
            return this._groupConnector;
        }

        /// <summary>
        /// Base order fields. Each text box carries its FIELD_ID, the key that GetStringValue and
        /// SetStringValue switch on. Edits therefore land in the _valueOrder fields and not on the
        /// loaded item.
        /// </summary>
        private GroupPropertyViewModel FillOrderProperties()
        {
            try
            {
                this._groupOrder = new GroupPropertyViewModel();
                if (this._groupOrder != null)
                {
                    this._groupOrder.Label = this.Translate(19713, "Grundeinstellungen");
                    this._groupOrder.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    // Order of the boxes: commission, order number, client, program, employee,
                    // customer, short text, then the multi-line description.
                    this._groupOrder.Properties.Add(this.CreateTextBox(7134, "Kommission", FIELD_ID.ORDER_COMM));
                    this._groupOrder.Properties.Add(this.CreateTextBox(7129, "Bestellnummer", FIELD_ID.ORDER_ITEMNUM));
                    this._groupOrder.Properties.Add(this.CreateTextBox(7136, "Händler", FIELD_ID.ORDER_CLIENT));
                    // The 'Programm' box reads and writes the order's Series value.
                    this._groupOrder.Properties.Add(this.CreateTextBox(7127, "Programm", FIELD_ID.ORDER_PROGRAM));
                    this._groupOrder.Properties.Add(this.CreateTextBox(18008, "Bearbeiter", FIELD_ID.ORDER_EMPLOYEE));
                    this._groupOrder.Properties.Add(this.CreateTextBox(7135, "Kunde", FIELD_ID.ORDER_CUSTOMER));
                    this._groupOrder.Properties.Add(this.CreateTextBox(18012, "Kurztext", FIELD_ID.ORDER_TEXTSHORT));
                    this._groupOrder.Properties.Add(this.CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.ORDER_TEXTLONG));

                    this._groupOrder.Properties.Add(new EmptyPropertyViewModel());

                    this._groupOrder.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillOrderProperties Error:" + ex.ToString()) ;
            }
            return this._groupOrder ;
        }

        /// <summary>
        /// Shipping and delivery dates are plain text boxes; the values stay strings and are never
        /// parsed as dates.
        /// </summary>
        private GroupPropertyViewModel FillOrderTerminProperties()
        {
            GroupPropertyViewModel _temp = null ;
            try
            {
                _temp = new GroupPropertyViewModel();
                if (_temp != null)
                {
                    _temp.Label = this.Translate(19149, "Termine");
                    _temp.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    _temp.Properties.Add(this.CreateTextBox(7142, "Verladedatum", FIELD_ID.ORDER_SHIPPING_DATE));
                    _temp.Properties.Add(this.CreateTextBox(7141, "Lieferdatum", FIELD_ID.ORDER_DELIVERY_DATE));

                    _temp.Properties.Add(new EmptyPropertyViewModel());

                    _temp.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillOrderTerminProperties Error:" + ex.ToString()) ;
            }
            return _temp;
        }

        /// <summary>
        /// Labels come from the configured names instead of message numbers, so they show what
        /// FillInfoFieldNames read or the 'Info 1' to 'Info 5' defaults.
        /// </summary>
        public GroupPropertyViewModel FillOrderFarbinfoProperties()
        {
            GroupPropertyViewModel _temp = null ;
            try
            {
                _temp = new GroupPropertyViewModel();
                if (_temp != null)
                {
                    _temp.Label = this.Translate(7137, "Farbinformationen");
                    _temp.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo1, FIELD_ID.ORDER_COLOUR1));
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo2, FIELD_ID.ORDER_COLOUR2)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo3, FIELD_ID.ORDER_COLOUR3)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo4, FIELD_ID.ORDER_COLOUR4)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo5, FIELD_ID.ORDER_COLOUR5)) ;

                    _temp.Properties.Add(new EmptyPropertyViewModel());

                    _temp.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillOrderFarbinfoProperties Error:" + ex.ToString()) ;
            }
            return _temp;
        }

        /// <summary>
        /// The ten extra info boxes use the labels _nameInfo6 to _nameInfo15 and hold the order's
        /// Info06 to Info15.
        /// </summary>
        public GroupPropertyViewModel FillOrderZusatzinfoProperties()
        {
            GroupPropertyViewModel _temp = null ;
            try
            {
                _temp = new GroupPropertyViewModel();
                if (_temp != null)
                {
                    _temp.Label = this.Translate(19148, "Zusatzinformationen");
                    _temp.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo6, FIELD_ID.ORDER_INFO1)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo7, FIELD_ID.ORDER_INFO2)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo8, FIELD_ID.ORDER_INFO3)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo9, FIELD_ID.ORDER_INFO4)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo10, FIELD_ID.ORDER_INFO5)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo11, FIELD_ID.ORDER_INFO6)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo12, FIELD_ID.ORDER_INFO7)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo13, FIELD_ID.ORDER_INFO8)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo14, FIELD_ID.ORDER_INFO9)) ;
                    _temp.Properties.Add(this.CreateTextBox(this._nameInfo15, FIELD_ID.ORDER_INFO10)) ;

                    _temp.Properties.Add(new EmptyPropertyViewModel());

                    _temp.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillOrderZusatzinfoProperties Error:" + ex.ToString()) ;
            }
            return _temp;
        }

        /// <summary>
        /// Creation and last-change dates are editable text like the other order fields, and edits
        /// reach the new item built by GetNewOrderItem.
        /// </summary>
        public GroupPropertyViewModel FillOrderVerlaufProperties()
        {
            GroupPropertyViewModel _temp = null ;
            try
            {
                _temp = new GroupPropertyViewModel();
                if (_temp != null)
                {
                    _temp.Label = this.Translate(19138, "Verlauf");
                    _temp.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    
                    _temp.Properties.Add(this.CreateTextBox(11102, "Erstellungsdatum", FIELD_ID.ORDER_DATECREATE));
                    _temp.Properties.Add(this.CreateTextBox(7004, "Letzte Änderung", FIELD_ID.ORDER_LCHANGE));

                    _temp.Properties.Add(new EmptyPropertyViewModel());

                    _temp.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillOrderVerlaufProperties Error:" + ex.ToString()) ;
            }
            return _temp;
        }
        #endregion

        #region Mapping Properties

        /// <summary>
        /// A single group holding the mapping-principle favorite combo, which is always visible and
        /// enabled; this mode has no action combo.
        /// </summary>
        private GroupPropertyViewModel FillMappingProperties()
        {
            try
            {
                this._groupMapping = new GroupPropertyViewModel();
                this._groupMapping.Label = this.Translate(19713, "Grundeinstellungen");
                this._groupMapping.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                
                this.fcbmappingPrinciple = this.CreateFavoriteEditableComboBox(24175, "Zuweisungsprinzip", FIELD_ID.MAPPING_PRINCIPLE, null, EnumShare.FavoriteListType.MAPPING_PRINCIPLE) ;

                this.fcbmappingPrinciple.IsVisible = true ;
                this.fcbmappingPrinciple.Enabled = true ;

                this._groupMapping.Properties.Add(this.fcbmappingPrinciple);
                this._groupMapping.Properties.Add(new EmptyPropertyViewModel());

                this._groupMapping.IsExpanded = true;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.WindowsEvent, SeverityE.Error, "ManufactoringImportDataPropertyGridViewModel-> FillMappingProperties Error:" + ex.ToString()) ;
            }
            return this._groupMapping;
        }
        #endregion


        /// <summary>
        /// No single database record backs this grid, so null is returned. The values live in this
        /// class's fields and in the import items.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            return null ;
        }


        /// <summary>
        /// Returns the text for a text box by its FIELD_ID. Any id not listed, such as the combo
        /// ids, yields an empty string. The colour and info ids are offset, so ORDER_INFO1 reads
        /// _valueOrderInfo06.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // The type argument is unboxed directly to FIELD_ID; unlike the setters, it is not
            // tested first.
            FIELD_ID myid = (FIELD_ID)(object)type ;
            string retValue = string.Empty ;
            switch (myid)
            {
                case FIELD_ID.DESCRIPTION1:
                    retValue = this._description1 ;
                    break ;
                case FIELD_ID.DESCRIPTION2:
                    retValue = this._description2 ;
                    break ;
                case FIELD_ID.THK:
                    retValue = this._thk ;
                    break ;
                // Order ids return the edited copies, so after typing the grid shows the new text,
                // not the loaded item's value.
                case FIELD_ID.ORDER_COMM:
                    retValue = this._valueOrderCommission ;
                    break ;
                case FIELD_ID.ORDER_ITEMNUM:
                    retValue = this._valueOrderItemnum ;
                    break ;
                case FIELD_ID.ORDER_CLIENT:
                    retValue = this._valueOrderClient ;
                    break ;
                case FIELD_ID.ORDER_PROGRAM:
                    retValue = this._valueOrderSeries ;
                    break ;
                case FIELD_ID.ORDER_CUSTOMER:
                    retValue = this._valueOrderCustomer ;
                    break ;
                case FIELD_ID.ORDER_EMPLOYEE:
                    retValue = this._valueOrderEmplyee ;
                    break ;
                case FIELD_ID.ORDER_TEXTSHORT:
                    retValue = this._valueOrderShorttext ;
                    break ;
                case FIELD_ID.ORDER_TEXTLONG:
                    retValue = this._valueOrderDescription ;
                    break ;
                case FIELD_ID.ORDER_SHIPPING_DATE:
                    retValue = this._valueOrderShippingdate ;
                    break ;
                case FIELD_ID.ORDER_DELIVERY_DATE:
                    retValue = this._valueOrderDeliverydate ;
                    break ;
                // Colour ids read _valueOrderInfo01 to 05.
                case FIELD_ID.ORDER_COLOUR1:
                    retValue = this._valueOrderInfo01 ;
                    break ;
                case FIELD_ID.ORDER_COLOUR2:
                    retValue = this._valueOrderInfo02 ;
                    break ;
                case FIELD_ID.ORDER_COLOUR3:
                    retValue = this._valueOrderInfo03 ;
                    break ;
                case FIELD_ID.ORDER_COLOUR4:
                    retValue = this._valueOrderInfo04 ;
                    break ;
                case FIELD_ID.ORDER_COLOUR5:
                    retValue = this._valueOrderInfo05 ;
                    break ;
                // Info ids read _valueOrderInfo06 to 15.
                case FIELD_ID.ORDER_INFO1:
                    retValue = this._valueOrderInfo06 ;
                    break ;
                case FIELD_ID.ORDER_INFO2:
                    retValue = this._valueOrderInfo07 ;
                    break ;
                case FIELD_ID.ORDER_INFO3:
                    retValue = this._valueOrderInfo08 ;
                    break ;
                case FIELD_ID.ORDER_INFO4:
                    retValue = this._valueOrderInfo09 ;
                    break ;
                case FIELD_ID.ORDER_INFO5:
                    retValue = this._valueOrderInfo10 ;
                    break ;
                case FIELD_ID.ORDER_INFO6:
                    retValue = this._valueOrderInfo11 ;
                    break ;
                case FIELD_ID.ORDER_INFO7:
                    retValue = this._valueOrderInfo12 ;
                    break ;
                case FIELD_ID.ORDER_INFO8:
                    retValue = this._valueOrderInfo13 ;
                    break ;
                case FIELD_ID.ORDER_INFO9:
                    retValue = this._valueOrderInfo14 ;
                    break ;
                case FIELD_ID.ORDER_INFO10:
                    retValue = this._valueOrderInfo15 ;
                    break ;
                case FIELD_ID.ORDER_DATECREATE:
                    retValue = this._valueOrderOrderDateCreate ;
                    break ;
                case FIELD_ID.ORDER_LCHANGE:
                    retValue = this._valueOrderOrderDateLastChange ;
                    break ;
            }
            return retValue ;
        }

        /// <summary>
        /// Returns a combo's current value: the replacement name for the favorite combos and the
        /// mapping principle, and the item's action index for the action combos. A type that is not
        /// a FIELD_ID gives null. The workgroup, material, surface and profile actions also give
        /// null while their item is not loaded.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            object retValue = null ;
            // The as-cast to a nullable FIELD_ID gives no value for any other type, so foreign ids
            // fall through to null without an exception.
            FIELD_ID? myid = (object)type as FIELD_ID? ;
            if (myid.HasValue)
            {
                switch (myid.Value)
                {
                    case FIELD_ID.MATERIAL:
                        retValue = this._material ;
                        break ;
                    case FIELD_ID.SURFACE:
                        retValue = this._surface ;
                        break ;
                    case FIELD_ID.PROFILE:
                        retValue = this._profile ;
                        break ;
                    case FIELD_ID.WORKGROUP:
                        retValue = this._workgroup ;
                        break ;
                    case FIELD_ID.CONNECTOR:
                        retValue = this._connector ;
                        break ;
                    // The action index is returned as stored on the item; the combo matches it
                    // against its list.
                    case FIELD_ID.WORKGROUP_ACTION:
                        if (this._workgroupitem != null)
                        {
                            retValue = this._workgroupitem.WorkgroupAction ;
                        }
                        break ;
                    case FIELD_ID.CONNECTOR_ACTION:
                        retValue = this._connectoritem.ConnectorAction ;
                        break ;
                    case FIELD_ID.MAPPING_PRINCIPLE:
                        retValue = this._mappingprinciple ;
                        break ;
                    case FIELD_ID.MATERIAL_ACTION:
                        if (this._materialitem != null)
                        {
                            retValue = this._materialitem.MaterialAction ;
                        }
                        break ;
                    case FIELD_ID.SURFACE_ACTION:
                        if (this._surfaceitem != null)
                        {
                            retValue = this._surfaceitem.SurfaceAction ;
                        }
                        break ;
                    case FIELD_ID.PROFILE_ACTION:
                        if (this._profileitem != null)
                        {
                            retValue = this._profileitem.ProfilAction ;
                        }
                        break ;
                }
            }
            return retValue ;
        }

        /// <summary>
        /// Handles only the action combos. The chosen entry's Index becomes the item's action, and
        /// index 10 decides whether the replacement controls are shown. Choosing index 10 for a
        /// material shows fcbmaterial and the quick-select, and any other index hides both. Other
        /// ids and non-FIELD_ID types are ignored.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? myid = (object)type as FIELD_ID? ;
            if (!myid.HasValue)
            {
                return ;
            }
            switch (myid.Value)
            {
                case FIELD_ID.WORKGROUP_ACTION:
                    if (this._workgroupitem != null)
                    {
                        // The index is stored before the visibility test, so the import item
                        // carries the new action even if showing the combo fails.
                        this._workgroupitem.WorkgroupAction = newValue.Index ;
                        if (this._workgroupitem.WorkgroupAction == 10)
                        {
                            this.fcbworkgroup.IsVisible = true ;
                        }
                        else
                        {
                            this.fcbworkgroup.IsVisible = false ;
                        }
                    }
                    break ;
                case FIELD_ID.CONNECTOR_ACTION:
                    if (this._connectoritem != null)
                    {
                        this._connectoritem.ConnectorAction = newValue.Index ;
                        if (this._connectoritem.ConnectorAction == 10)
                        {
                            this.fcbconnector.IsVisible = true ;
                        }
                        else
                        {
                            this.fcbconnector.IsVisible = false ;
                        }
                    }
                    break ;
                case FIELD_ID.MATERIAL_ACTION:
                    if (this._materialitem != null)
                    {
                        // For material, surface and profile, the quick-select group is toggled
                        // together with the favorite combo, each only if it exists.
                        this._materialitem.MaterialAction = newValue.Index ;
                        if (this._materialitem.MaterialAction == 10)
                        {
                            if (this.fcbmaterial != null)
                            {
                                this.fcbmaterial.IsVisible = true ;
                            }
                            if (this._quickselectVMMaterial != null)
                            {
                                this._quickselectVMMaterial.IsVisible = true ;
                            }
                        }
                        else
                        {
                            if (this.fcbmaterial != null)
                            {
                                this.fcbmaterial.IsVisible = false ;
                            }
                            if (this._quickselectVMMaterial != null)
                            {
                                this._quickselectVMMaterial.IsVisible = false ;
                            }
                        }
                    }
                    break ;
                case FIELD_ID.SURFACE_ACTION:
                    if (this._surfaceitem != null)
                    {
                        this._surfaceitem.SurfaceAction = newValue.Index ;
                        if (this._surfaceitem.SurfaceAction == 10)
                        {
                            if (this.fcbsurface != null)
                            {
                                this.fcbsurface.IsVisible = true ;
                            }
                            if (this._quickselectVMSurface != null)
                            {
                                this._quickselectVMSurface.IsVisible = true ;
                            }
                        }
                        else
                        {
                            if (this.fcbsurface != null)
                            {
                                this.fcbsurface.IsVisible = false ;
                            }
                            if (this._quickselectVMSurface != null)
                            {
                                this._quickselectVMSurface.IsVisible = false ;
                            }
                        }
                    }
                    break ;
                case FIELD_ID.PROFILE_ACTION:
                    if (this._profileitem != null)
                    {
                        this._profileitem.ProfilAction = newValue.Index ;
                        if (this._profileitem.ProfilAction == 10)
                        {
                            if (this.fcbprofile != null)
                            {
                                this.fcbprofile.IsVisible = true ;
                            }
                            if (this._quickselectVMProfil != null)
                            {
                                this._quickselectVMProfil.IsVisible = true ;
                            }
                        }
                        else
                        {
                            if (this.fcbprofile != null)
                            {
                                this.fcbprofile.IsVisible = false ;
                            }
                            if (this._quickselectVMProfil != null)
                            {
                                this._quickselectVMProfil.IsVisible = false ;
                            }
                        }
                    }
                    break ;
            }
        }
        /// <summary>
        /// Stores typed text by FIELD_ID. A new replacement name triggers a refill of the matching
        /// comparison list from the database, and a connector name refills both of its lists.
        /// Non-FIELD_ID types return before anything changes.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? myid = (object)type as FIELD_ID? ;
            if (!myid.HasValue)
            {
                return ;
            }
            // Set before the switch, so even an id the switch does not handle counts as a change
            // for GetDataChanged until ResetDataChanged.
            this.bStringChanged = true ;
            switch (myid.Value)
            {
                // Refilled with bChanged true and no picked object, so the list reads the typed
                // name from the database and marks DataChanged.
                case FIELD_ID.MATERIAL:
                    this._material = newValue ;
                    this.FillMatAttributeList(true, null) ;
                    break ;
                case FIELD_ID.SURFACE:
                    this._surface = newValue ;
                    this.FillSurfAttributeList(true, null) ;
                    break ;
                case FIELD_ID.PROFILE:
                    this._profile = newValue ;
                    this.FillProfileAttributeList(true, null) ;
                    break ;
                // A typed workgroup name refills the machining expander from every workgroup entry
                // stored under that name.
                case FIELD_ID.WORKGROUP:
                    this._workgroup = newValue ;
                    this.FillWorkgroupAttributeList() ;
                    break ;
                // Both connector lists are refilled. The attribute list reads the connector row,
                // and the characteristic list reads its extra rows.
                case FIELD_ID.CONNECTOR:
                    this._connector = newValue ;
                    this.FillConnectorAttributeList() ;
                    this.FillConnectorMerkmalList() ;
                    break ;
                // Order, colour, info, date and mapping ids only store the text; nothing is
                // refilled for them.
                case FIELD_ID.ORDER_COMM:
                    this._valueOrderCommission = newValue ;
                    break ;
                case FIELD_ID.ORDER_ITEMNUM:
                    this._valueOrderItemnum = newValue ;
                    break ;
                case FIELD_ID.ORDER_CLIENT:
                    this._valueOrderClient = newValue ;
                    break ;
                case FIELD_ID.ORDER_PROGRAM:
                    this._valueOrderSeries = newValue ;
                    break ;
                case FIELD_ID.ORDER_CUSTOMER:
                    this._valueOrderCustomer = newValue ;
                    break ;
                case FIELD_ID.ORDER_EMPLOYEE:
                    this._valueOrderEmplyee = newValue ;
                    break ;
                case FIELD_ID.ORDER_TEXTSHORT:
                    this._valueOrderShorttext = newValue ;
                    break ;
                case FIELD_ID.ORDER_TEXTLONG:
                    this._valueOrderDescription = newValue ;
                    break ;
                case FIELD_ID.ORDER_SHIPPING_DATE:
                    this._valueOrderShippingdate = newValue ;
                    break ;
                case FIELD_ID.ORDER_DELIVERY_DATE:
                    this._valueOrderDeliverydate = newValue ;
                    break ;
                case FIELD_ID.ORDER_COLOUR1:
                    this._valueOrderInfo01 = newValue ;
                    break ;
                case FIELD_ID.ORDER_COLOUR2:
                    this._valueOrderInfo02 = newValue ;
                    break ;
                case FIELD_ID.ORDER_COLOUR3:
                    this._valueOrderInfo03 = newValue ;
                    break ;
                case FIELD_ID.ORDER_COLOUR4:
                    this._valueOrderInfo04 = newValue ;
                    break ;
                case FIELD_ID.ORDER_COLOUR5:
                    this._valueOrderInfo05 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO1:
                    this._valueOrderInfo06 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO2:
                    this._valueOrderInfo07 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO3:
                    this._valueOrderInfo08 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO4:
                    this._valueOrderInfo09 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO5:
                    this._valueOrderInfo10 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO6:
                    this._valueOrderInfo11 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO7:
                    this._valueOrderInfo12 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO8:
                    this._valueOrderInfo13 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO9:
                    this._valueOrderInfo14 = newValue ;
                    break ;
                case FIELD_ID.ORDER_INFO10:
                    this._valueOrderInfo15 = newValue ;
                    break ;
                case FIELD_ID.ORDER_DATECREATE:
                    this._valueOrderOrderDateCreate = newValue ;
                    break ;
                case FIELD_ID.ORDER_LCHANGE:
                    this._valueOrderOrderDateLastChange = newValue ;
                    break ;
                case FIELD_ID.MAPPING_PRINCIPLE:
                    this._mappingprinciple = newValue ;
                    break ;
            }
        }


        /// <summary>
        /// Handles the button of a favorite combo. It remembers the combo and takes the name of its
        /// selected item as the folder entry, which stays empty when nothing is selected. It then
        /// builds a navigation message with the combo as callback handler, its field id, and the
        /// mapped selection type.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            FavoriteComboBoxPropertyViewModel cbp = sender as FavoriteComboBoxPropertyViewModel ;
            this._currentFavorite = cbp ;

            string folderItem = string.Empty ;
            // An empty folder entry is sent when no item is selected.
            if (cbp.SelectedItem != null)
            {
                folderItem = cbp.SelectedItem.Name ;
            }

            // Nachricht erzeugen um in den Layout das gefordert Element zu suchen und in den Auswahlrechten zu
            // aktivieren.
            if (this._messageBroker != null)
            {
                // GetRight maps the combo's favorite type to a selection type. Without a mapping
                // it returns null, and no message is sent.
                EnumShare.SelectedObjItemType? m = HistoryTranslation.GetRight(cbp.FavoriteType);

                if (cbp != null && m != null)
                {
                    var messageItem = new NavigateItemMessage
                                       {
                                               HistoryTreeCallbackHandler = cbp,
                                               CurrentType = (EnumShare.SelectedObjItemType) m,
                                               FieldId = cbp.FieldId,
                                               FolderItem = folderItem
                                       };
                    messageItem.NewOne = true ;
                    // The message is handed to the broker as an INavigateItemMessage; nothing here
                    // waits for or checks a result.
                    this._messageBroker.TryReceive<INavigateItemMessage>(messageItem) ;
                }
            }
        }
    }
}
