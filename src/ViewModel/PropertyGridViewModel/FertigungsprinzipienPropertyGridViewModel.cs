/*
 * Loads one Ident record by name and builds an editable property grid for it, with each grid row
 * tied to a record field through a FIELD_ID key. FillPropertyGrid reads the record and the
 * part-name list, then CreateProperies builds three groups of rows, an info grid and a used-by
 * group, and swaps them in together. The base class then calls the overridden Get and Set methods
 * with a row's key to read from or write to the held _ident. Visibility flags are worked out once
 * in the constructor from API settings, the history tree and feature checks, and they decide which
 * rows start hidden. Saving first commits typed text in every registered editable combo box, then
 * writes the record and the info grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

using imos.Base;
using imos.MVVMHelper;
using WPFFramework.ViewModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using WPFFramework.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using WPFFramework.Services;
using ElementManagerControl.ViewModel.Content.Root.PropertyGridElements;
using System.Windows.Media;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Holds one Ident in _ident for the life of the instance. Each fill reads into that same
    /// object and rebuilds all rows around it.
    /// </summary>
    public class FertigungsprinzipienPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Definitions

        /// <summary>
        /// Keys passed as the generic fieldId to every Create* call and handed back to the Get and
        /// Set overrides, whose switches map each key to an Ident property or column name. A key
        /// that a switch does not list gets that switch's neutral result: an empty string, zero,
        /// null, false or the NO_IMAGE icon.
        /// </summary>
        enum FIELD_ID
        {
            TEILEBEZEICHNUNG,
            BESTELLNR,
            PREIS,
            KOMMENTAR,
            BOMFLAG,
            CUTFLAG,
            NCFLAG,
            NCNUMMER,
            KAUFTEIL,
            IDENTINFO1,
            IDENTINFO2,
            IDENTINFO3,
            IDENTINFO4,
            IDENTINFO5,
            IDENTINFO6,
            IDENTINFO7,
            IDENTINFO8,
            IDENTINFO9,
            IDENTINFO10,
            FERTIGUNGSCODE,
            STRINGID,
            STRINGPOS,
            GROUPTYPE,
            GROUPNAME,
            FURNIERID,
            SERIALTEXT,
            CHECKSUMCONFIGURATION, //nicht angeziegt
            CAMMAXFLAG,
            ARTICLE_ID,
        }

        /// <summary>
        /// Describes one row of the Ident-Info group: its key, the label shown, the settings key
        /// used to look up a replacement label, the part-name list type that decides the editor
        /// kind, and whether the row starts visible.
        /// </summary>
        private struct InfoFieldStruct
        {
            public FIELD_ID id;
            public string name;
            public string iniKey;
            /// <summary>
            /// Null selects a plain Var text box instead of a combo box.
            /// </summary>
            public EditableComboBoxPropertyViewModel.PARTNAMES_TYPE? partnamesType;
            public bool isVisible;
        }

        #endregion Definitions


        #region Fields

        /// <summary>
        /// The record being edited, created on demand by LoadIdentData or GetMainDataBaseItem and
        /// read by every Get and Set override. While it is null, the Fill methods create their
        /// group headers but add no rows.
        /// </summary>
        protected Ident _ident;
        /// <summary>
        /// All part-name entries, reloaded on every FillPropertyGrid; GetPartnamesList filters them
        /// by list type.
        /// </summary>
        protected IEnumerable<IPartnames> _partnamesList;
        private IimosFavoriteList _favouriteList;
        /// <summary>
        /// Resolved from the service locator in the constructor and used for the Gruppentyp choices
        /// in FillGroupProperty_Infofields.
        /// </summary>
        private IimosDataList _dataList;

        /// <summary>
        /// Each Fill method assigns a new group instance to its field, so these always refer to the
        /// most recent build.
        /// </summary>
        private GroupPropertyViewModel groupIdent;
        private GroupPropertyViewModel groupCommercial;
        private GroupPropertyViewModel groupInfo;

        /// <summary>
        /// Kept so OnUpdateUserGroupAttributes can show or hide the price row again without
        /// rebuilding the grid.
        /// </summary>
        private EditableComboBoxPropertyViewModel _prop_Cost;

        /// <summary>
        /// Collects every editable combo box created through the hiding Create* methods below, so
        /// SaveData and SaveAs can run their insert commands. It is cleared at the start of each
        /// CreateProperies and in Deinitialize, so boxes from an earlier build are not committed
        /// again.
        /// </summary>
        private List<EditableComboBoxPropertyViewModel> _editableComboBoxList = new List<EditableComboBoxPropertyViewModel>();

        /// <summary>
        /// Info grid built from Name in CreateProperies and saved together with the Ident.
        /// </summary>
        private FertigungsprinzipienInfoGridViewModel _InfoGruppe;

        private ComboBoxPropertyViewModel _cbStrangpos;

        /// <summary>
        /// Kept so toggling the Kaufteil checkbox can enable or disable the article number box in
        /// SetCheckBoxValue.
        /// </summary>
        protected VarTextBoxPropertyViewModel _artikelnummerTextBox;

        /// <summary>
        /// Start values that apply when no API or history context is available. GetImosSettings
        /// overwrites them once, during construction, and the Fill methods read them on every
        /// rebuild.
        /// </summary>
        private bool _showFertigungsinfoKomplett = true;
        private bool _showCAMMAX = false;
        private bool _showCpGroupMod = false;
        private bool _showPurflag = true;
        private bool _showBomflag = true;
        private bool _showSerialText = false;
        private bool _showArticleId = false;

        /// <summary>
        /// Five info rows in display order. The field initializer runs before the constructor body,
        /// so GetImosSettings can rename the entries and set the visibility of the fifth. The fifth
        /// entry has no part-name type, so it becomes a text box. Its isVisible keeps the default
        /// false unless GetImosSettings assigns it, which happens only when the API service
        /// resolves.
        /// </summary>
        private InfoFieldStruct[] _infoFields = new InfoFieldStruct[]
            {
                new InfoFieldStruct()
                {
                    id = FIELD_ID.IDENTINFO1,
                    name = "Info 1",
                    iniKey = "IDENTINFO1",
                    partnamesType = EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO1,
                    isVisible = true
                },
                new InfoFieldStruct()
                {
                    id = FIELD_ID.IDENTINFO2,
                    name = "Info 2",
                    iniKey = "IDENTINFO2",
                    partnamesType = EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO2,
                    isVisible = true
                },
                new InfoFieldStruct()
                {
                    id = FIELD_ID.IDENTINFO3,
                    name = "Info 3",
                    iniKey = "IDENTINFO3",
                    partnamesType = EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO3,
                    isVisible = true
                },
                new InfoFieldStruct()
                {
                    id = FIELD_ID.IDENTINFO4,
                    name = "Info 4",
                    iniKey = "IDENTINFO4",
                    partnamesType = EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO4,
                    isVisible = true
                },
                new InfoFieldStruct()
                {
                    id = FIELD_ID.IDENTINFO5,
                    name = "Info 5",
                    iniKey = "IDENTINFO5",
                    partnamesType = null
                }
            };

        /// <summary>
        /// Decides whether the article number box is enabled; it controls Enabled, not row
        /// visibility. A true global article-id setting wins. Otherwise the part must be marked as
        /// purchased while the Kaufteil row is shown.
        /// </summary>
        private bool IsArtikelnummerVisible
        {
            get
            {
                // Example: _showArticleId false, _showPurflag true and Purflag 1 give true.
                // Purflag 0, a hidden Kaufteil row or no loaded _ident give false.
                var isArtikelnummerVisible = _showArticleId;
                if (!isArtikelnummerVisible && _ident != null)
                    isArtikelnummerVisible = _showPurflag && _ident.Purflag != 0;
                return isArtikelnummerVisible;
            }
        }

        #endregion Fields


        #region Constructor

        /// <summary>
        /// Settings are read only here, so the visibility flags keep these values for every later
        /// FillPropertyGrid on this instance.
        /// </summary>
        public FertigungsprinzipienPropertyGridViewModel()
        {
            GetImosSettings();
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
        }

        #endregion Constructor


        #region Initialization

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Releases the registered combo boxes before the base teardown runs.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_editableComboBoxList != null)
                _editableComboBoxList.Clear();
            base.Deinitialize();
        }

        #endregion Initialization


        #region IPropertyGrid Members


        // Start
        public override void FillPropertyGrid(string name)
        {
            // Ausgabewerte vorher löschen - FillProperies basiert derzeit nicht auf einem MainItem
            Image1 = null;
            // Loads the Ident for name into the held object and refreshes the part-name list. It
            // then copies the record's name to Name, so the info grid built in CreateProperies is
            // keyed by that name, and finally rebuilds every row.
            Image2 = null;
            LoadIdentData(name);
            LoadPartnamesList();

            if (_ident != null)
                Name = _ident.Name;
            CreateProperies();
        }

        // Start 2
        public void CreateProperies()
        {
            // This must run first. Every Create* call below appends to the list, so without
            // clearing it, boxes from the previous build would stay registered and their insert
            // commands would run again on save.
            _editableComboBoxList.Clear();

            // New rows are collected here and swapped in at the end, so the grid never shows a
            // half-built set.
            ObservableCollection<BasePropertyViewModel> tmpProps = new ObservableCollection<BasePropertyViewModel>();

            // Fertigungsprinzipien
            FillDefaultProperties();
            // Groups are added in display order: basic settings, commercial information,
            // Ident-Info, then the info grid and the used-by group. Each Fill method must run
            // before its group field is read here, because the method creates that instance.
            groupIdent.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            tmpProps.Add(groupIdent);

            // Kaufmännische Information
            FillGroupProperty_CommercialInformation();
            groupCommercial.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CALCULATION);
            tmpProps.Add(groupCommercial);

            FillGroupProperty_Infofields();
            groupInfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CALCULATION);
            tmpProps.Add(groupInfo);

            // Added through AddPropertyItem with the default visibility, so the info grid is
            // always shown.
            _InfoGruppe = new FertigungsprinzipienInfoGridViewModel(Name);
            _InfoGruppe.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSTATIONS_16);
            AddPropertyItem(tmpProps, _InfoGruppe);

            AddDbUsedByGroup(tmpProps, _ident);

            // The old rows are destroyed only after the new collection is complete. The two
            // notifications then let the view pick up the new Properties and the recomputed
            // PropertyGridVisible.
            DestroyProperties();
            Properties = tmpProps;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => this.PropertyGridVisible);
        }

        #endregion IPropertyGrid Members


        #region Protected Members

        // 3a
        protected new EditableComboBoxPropertyViewModel CreateEditableComboBox<T>(int labelId, string defaultLabel, T fieldId, IimosData model,
            EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            // Hides the base factory instead of overriding it, so only calls bound to this class
            // come through here. It switches off lost-focus handling and registers the box, so the
            // box's typed entry is committed by InsertEnteredItemsIntoEditableComboBoxes only when
            // saving.
            EditableComboBoxPropertyViewModel eCBox = base.CreateEditableComboBox<T>(labelId, defaultLabel, fieldId, model, partType);
            eCBox.EnableLostFocusCommand = false;
            _editableComboBoxList.Add(eCBox);
            return eCBox;
        }

        /// <summary>
        /// Variant with a literal label, used for info rows whose names come from settings; it is
        /// registered the same way.
        /// </summary>
        protected new EditableComboBoxPropertyViewModel CreateEditableComboBox<T>(string label, T fieldId, IimosData model,
            EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            EditableComboBoxPropertyViewModel eCBox = base.CreateEditableComboBox<T>(label, fieldId, model, partType);
            eCBox.EnableLostFocusCommand = false;
            _editableComboBoxList.Add(eCBox);
            return eCBox;
        }

        /// <summary>
        /// The Var box can be stored in the same list because its type is assignable to
        /// EditableComboBoxPropertyViewModel, so save commits it like the plain boxes.
        /// </summary>
        protected new VarEditableComboBoxPropertyViewModel CreateVarEditableComboBox<T>(int labelId, string defaultLabel, T fieldId, IimosData model,
            EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            VarEditableComboBoxPropertyViewModel eCBox = base.CreateVarEditableComboBox<T>(labelId, defaultLabel, fieldId, model, partType);
            eCBox.EnableLostFocusCommand = false;
            _editableComboBoxList.Add(eCBox);
            return eCBox;
        }

        /// <summary>
        /// Variant with a literal label, used for info rows whose part-name type value is at most
        /// 9.
        /// </summary>
        protected new VarEditableComboBoxPropertyViewModel CreateVarEditableComboBox<T>(string label, T fieldId, IimosData model,
            EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            VarEditableComboBoxPropertyViewModel eCBox = base.CreateVarEditableComboBox<T>(label, fieldId, model, partType);
            eCBox.EnableLostFocusCommand = false;
            _editableComboBoxList.Add(eCBox);
            return eCBox;
        }

        /// <summary>
        /// Runs the insert command of each registered box, skipping boxes that have no command or
        /// whose command cannot execute. SaveData and SaveAs call this before the record is
        /// written.
        /// </summary>
        private void InsertEnteredItemsIntoEditableComboBoxes()
        {
            RelayCommand insertItemCommand;
            foreach (EditableComboBoxPropertyViewModel eCBox in _editableComboBoxList)
            {
                insertItemCommand = eCBox.InsertItemCommand;
                if (insertItemCommand != null && insertItemCommand.CanExecute(null))
                    insertItemCommand.Execute(null);
            }
        }

        #endregion Protected Members

        #region Fill Properties

        // 3 declare properties
        public void FillDefaultProperties()
        {
            // Declare Group-Propertie
            groupIdent = new GroupPropertyViewModel();
            // The group and its header always exist, but rows are added only when a record is
            // loaded; with _ident null the group is empty.
            groupIdent.Label = Translate(19713, "Grundeinstellungen");
            groupIdent.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);
            groupIdent.IsExpanded = true;

            if (_ident != null)
            {
                // Declare group children
                ObservableCollection<BasePropertyViewModel> tmpProps = new ObservableCollection<BasePropertyViewModel>();

                // When _showFertigungsinfoKomplett is false, most rows are still created and bound
                // to _ident but start hidden, rather than being left out.
                AddPropertyItem(tmpProps, CreateEditableComboBox(7193/*Bauteilname*/, "Bauteilname", FIELD_ID.TEILEBEZEICHNUNG, _ident, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.TYPNAME), _showFertigungsinfoKomplett);

                // The BOM checkbox follows _showBomflag.
                AddPropertyItem(tmpProps, CreateCheckBox(7199/*Teil in Stückliste*/, "Teil in Stückliste", FIELD_ID.BOMFLAG, _ident), _showBomflag);
                AddPropertyItem(tmpProps, CreateCheckBox(7192/*Teil in Schnittliste*/, "Teil in Schnittliste", FIELD_ID.CUTFLAG, _ident), _showFertigungsinfoKomplett);
                AddPropertyItem(tmpProps, CreateCheckBox(7197/*NC-Programm erzeugen*/, "NC-Programm erzeugen", FIELD_ID.NCFLAG, _ident), _showFertigungsinfoKomplett);
                AddPropertyItem(tmpProps, CreateEditableComboBox(7198/*NC-Nummer*/, "NC-Nummer", FIELD_ID.NCNUMMER, _ident, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.NCNR), _showFertigungsinfoKomplett);
                // Shown only when the full view is on and the feature check in GetImosSettings
                // passed.
                AddPropertyItem(tmpProps, CreateCheckBox(7202/*imosCAMMAX-Bauteil*/, "imosCAMMAX-Bauteil", FIELD_ID.CAMMAXFLAG, _ident), _showCAMMAX);

                AddPropertyItem(tmpProps, CreateTextBox(4970, "Furnier ID", FIELD_ID.FURNIERID, _ident), _showFertigungsinfoKomplett);

                // Leereintrag -> verdecken des FlexGrid-Anzeigerahmens beim Bildlaufen
                AddPropertyItem(tmpProps, new EmptyPropertyViewModel(), true);

                // write child items to group
                groupIdent.Properties = tmpProps;
            }
        }

        // 3a
        public void FillGroupProperty_CommercialInformation()
        {
            // Declare Group-Propertie
            groupCommercial = new GroupPropertyViewModel();
            // Same rule as the basic group: without a record, the header exists but has no rows.
            groupCommercial.Label = Translate(19714, "Kaufmännische Informationen");
            groupCommercial.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_COMMERCIAL_INFORMATION);
            groupCommercial.IsExpanded = true;

            if (_ident != null)
            {
                // Declare group children
                ObservableCollection<BasePropertyViewModel> tmpProps = new ObservableCollection<BasePropertyViewModel>();

                // Follows _showPurflag, which GetImosSettings turns on for the purchased-parts
                // origin even when the full view is off.
                AddPropertyItem(tmpProps, CreateCheckBox(7200/*Kaufteil*/, "Kaufteil", FIELD_ID.KAUFTEIL, _ident), _showPurflag);

                // Always added and visible; only its Enabled state changes. It is computed here
                // and again each time the Kaufteil checkbox is toggled.
                _artikelnummerTextBox = CreateVarTextBox(10279, "Artikelnummer", FIELD_ID.ARTICLE_ID, _ident);
                _artikelnummerTextBox.Enabled = IsArtikelnummerVisible;
                AddPropertyItem(tmpProps, _artikelnummerTextBox);

                AddPropertyItem(tmpProps, CreateEditableComboBox(7194/*Bestellnr.*/, "Bestellnr.", FIELD_ID.BESTELLNR, _ident, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.ORDER), _showFertigungsinfoKomplett);

                // Visible only when the full view is on and IsGuiEmPriceVisible allows it;
                // OnUpdateUserGroupAttributes applies the same rule again later.
                _prop_Cost = CreateVarEditableComboBox(7195/*Preis*/, "Preis", FIELD_ID.PREIS, _ident, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.PRICE);
                AddPropertyItem(tmpProps, _prop_Cost , _showFertigungsinfoKomplett && IsGuiEmPriceVisible);

                // Called without a visibility argument, so the comment row is always shown.
                AddPropertyItem(tmpProps, CreateVarEditableComboBox(7196/*Kommentar*/, "Kommentar", FIELD_ID.KOMMENTAR, _ident, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.COMMENT));
                AddPropertyItem(tmpProps, CreateTextBox(7747, "Fertigungscode", FIELD_ID.FERTIGUNGSCODE, _ident), _showFertigungsinfoKomplett);

                // Depends only on the serial-text feature check, not on the full view.
                AddPropertyItem(tmpProps, CreateVarEditableComboBox(6886/*Serienteil Text*/, "Serienteil Text", FIELD_ID.SERIALTEXT, _ident, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.SERIALTEXT), _showSerialText);

                // Leereintrag -> verdecken des FlexGrid-Anzeigerahmens beim Bildlaufen
                AddPropertyItem(tmpProps, new EmptyPropertyViewModel(), true);

                // write child items to group
                groupCommercial.Properties = tmpProps;
            }
        }

        // 3e write group info
        public void FillGroupProperty_Infofields()
        {
            // Declare Group-Propertie
            groupInfo = new GroupPropertyViewModel();
            // Builds the Ident-Info rows from _infoFields, followed by the group type and group
            // name rows.
            groupInfo.Label = Translate(10151, "Ident - Info");
            groupInfo.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_INFOFIELDS);
            groupInfo.IsExpanded = true;

            if (_ident != null)
            {
                // Declare group children
                ObservableCollection<BasePropertyViewModel> tmpProps = new ObservableCollection<BasePropertyViewModel>();

                // Each entry's editor is chosen by its part-name type. With the entries declared
                // above, Info 1 to 4 take one of the combo branches and Info 5 takes the text-box
                // branch.
                foreach (var fld in _infoFields)
                {
                    if (fld.partnamesType != null)
                    {
                        // A type whose int value is at most 9 gets a Var editable combo box;
                        // higher values get a plain editable combo box. Both kinds are registered
                        // for commit on save.
                        if ((int) fld.partnamesType <= 9)
                            AddPropertyItem(tmpProps, CreateVarEditableComboBox(fld.name, fld.id, _ident, (EditableComboBoxPropertyViewModel.PARTNAMES_TYPE)fld.partnamesType), fld.isVisible);
                        else
                            AddPropertyItem(tmpProps, CreateEditableComboBox(fld.name, fld.id, _ident, (EditableComboBoxPropertyViewModel.PARTNAMES_TYPE)fld.partnamesType), fld.isVisible);
                    }
                    else
                    {
                        // Entries without a part-name type get a Var text box, which is not
                        // registered, so save has nothing to commit for it.
                        AddPropertyItem(tmpProps, CreateVarTextBox(fld.name, fld.id, _ident), fld.isVisible);
                    }
                }                

                // The choices come from the data list service. Both rows use _showCpGroupMod,
                // which already includes the full-view flag.
                AddPropertyItem(tmpProps, CreateComboBox(10738/*Gruppentyp*/, "Gruppentyp", FIELD_ID.GROUPTYPE, _ident, _dataList.GetList(IMOSDATALIST_TYPE.IDENT_GROUPTYPE)), _showCpGroupMod);
                AddPropertyItem(tmpProps, CreateTextBox(8069/*Gruppenname*/, "Gruppenname", FIELD_ID.GROUPNAME, _ident), _showCpGroupMod);

                // Leereintrag -> verdecken des FlexGrid-Anzeigerahmens beim Bildlaufen
                AddPropertyItem(tmpProps, new EmptyPropertyViewModel(), true);

                // write child items to group
                groupInfo.Properties = tmpProps;
            }
        }

        #endregion Fill Properties

        #region Protected Methods

        /// <summary>
        /// After the base handles the message, this applies the price row rule again, so a change
        /// in user group attributes shows or hides the price without a rebuild. _prop_Cost is null
        /// until the commercial group has been built with a record.
        /// </summary>
        protected override void OnUpdateUserGroupAttributes(IUpdateUserGroupAttributesMessage message)
        {
            base.OnUpdateUserGroupAttributes(message);

            if (_prop_Cost != null)
            {
                _prop_Cost.IsVisible = _showFertigungsinfoKomplett && IsGuiEmPriceVisible;
            }
        }

        #endregion Protected Methods


        #region Private Methods

        // 3
        private void AddPropertyItem(ICollection<BasePropertyViewModel> properties, BasePropertyViewModel item, bool bIsVisible = true)
        {
            // Null collections and null items are ignored. Hidden items are still added, so their
            // IsVisible can be switched later without a rebuild, as is done for the price row.
            if (properties != null && item != null)
            {
                item.IsVisible = bIsVisible;
                properties.Add(item);
            }
        }

        #endregion Private Methods

        #region Data Methods
        /// <summary>
        /// A Sys record is reported as write-protected. With no record, or a record that is not
        /// Sys, the result is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            var status = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_ident != null && _ident.Sys)
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            return status;
        }

        // Save
        public void SaveData()
        {
            // The order matters: typed combo entries are committed first, then the held record is
            // updated, then the info grid saves its own data.
            InsertEnteredItemsIntoEditableComboBoxes();
            if (_ident != null)
                _ident.Update();
            if (_InfoGruppe != null)
                _InfoGruppe.SaveAll();
        }

        /// <summary>
        /// Commits typed combo entries, then renames the held record and inserts it, and saves the
        /// info grid under the same new name. Afterwards the held record carries the new name.
        /// </summary>
        public void SaveAs(string newname)
        {
            InsertEnteredItemsIntoEditableComboBoxes();
            if (_ident != null)
            {
                _ident.Name = newname;
                _ident.Insert();
            }
            if (_InfoGruppe != null)
                _InfoGruppe.SaveAs(newname);
        }

        /// <summary>
        /// Static so it can run without a grid instance, which is why it resolves the favourites
        /// list itself instead of using _favouriteList. The record and its attribute values are
        /// deleted only for a non-empty name. The favourite removal sits outside that check and
        /// runs whenever the list service resolves. temporary is passed straight to Ident.Delete.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Ident.Delete(sqlConnect, name, temporary);
                IdentAttrValue.Delete(sqlConnect, name);
            }

            // Favoriten Eintrag löschen falls vorhanden
            IimosFavoriteList favouriteList = null;
            if (ServiceLocator.TryResolve(out favouriteList))
                favouriteList.RemoveFavourite(EnumShare.FavoriteListType.Ident, name);
        }
        #endregion Data Methods

        #region IMosDataModellInterface Members

        // Start(2)
        public override ImosDataBase GetMainDataBaseItem()
        {
            // Creates the record on first request and fills it with empty fields, so callers
            // always get an object. An existing record is returned as it is.
            if (_ident == null)
            {
                _ident = new Ident(_sqlConnect);
                // Initialisiert das BaseObject mit leeren Feldern
                _ident.ReadEmptyFields();
            }
            return _ident;
        }

        // Start(1)
        public virtual void LoadIdentData(string name)
        {
            // Reuses the held record when there is one, so each call reads into the same object
            // instead of replacing it. The method is virtual, so a derived grid can load
            // differently.
            if (_ident == null)
                _ident = new Ident(_sqlConnect);
            _ident.Read(name);
        }

        /// <summary>
        /// Reads the full part-name collection again on every fill; filtering by list type happens
        /// later in GetPartnamesList.
        /// </summary>
        public void LoadPartnamesList()
        {
            PartnamesCollection partnamesCol = new PartnamesCollection(_sqlConnect);
            _partnamesList = partnamesCol.GetimosDataCollection();
        }

        #endregion IMosDataModellInterface Members


        #region ViewModel item methods

        // 4
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // The generic key is converted with as to a nullable FIELD_ID. Any other key type, or
            // a model that is not an IIdent, throws NotSupportedException. Every override below
            // opens with the same check.
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IIdent))
                throw new NotSupportedException();
            return GetStringValue((IIdent)fields, (FIELD_ID)fieldId);
        }

        /// <summary>
        /// Keys without a string property (BOMFLAG, CUTFLAG, NCFLAG, KAUFTEIL, STRINGPOS,
        /// GROUPTYPE, CHECKSUMCONFIGURATION, CAMMAXFLAG) return an empty string.
        /// </summary>
        private string GetStringValue(IIdent ident, FIELD_ID type)
        {
            string res = string.Empty;

            switch (type)
            {
                case FIELD_ID.TEILEBEZEICHNUNG:
                    res = ident.Typname;
                    break;
                case FIELD_ID.BESTELLNR:
                    res = ident.SOrder;
                    break;
                case FIELD_ID.PREIS:
                    res = ident.Cost;
                    break;
                case FIELD_ID.KOMMENTAR:
                    res = ident.Comment;
                    break;
                case FIELD_ID.NCNUMMER:
                    res = ident.Ncnumber;
                    break;
                case FIELD_ID.IDENTINFO1:
                    res = ident.Info1;
                    break;
                case FIELD_ID.IDENTINFO2:
                    res = ident.Info2;
                    break;
                case FIELD_ID.IDENTINFO3:
                    res = ident.Info3;
                    break;
                case FIELD_ID.IDENTINFO4:
                    res = ident.Info4;
                    break;
                case FIELD_ID.IDENTINFO5:
                    res = ident.Info5;
                    break;
                case FIELD_ID.IDENTINFO6:
                    res = ident.Info6;
                    break;
                case FIELD_ID.IDENTINFO7:
                    res = ident.Info7;
                    break;
                case FIELD_ID.IDENTINFO8:
                    res = ident.Info8;
                    break;
                case FIELD_ID.IDENTINFO9:
                    res = ident.Info9;
                    break;
                case FIELD_ID.IDENTINFO10:
                    res = ident.Info10;
                    break;
                case FIELD_ID.FERTIGUNGSCODE:
                    res = ident.Prodcode;
                    break;
                case FIELD_ID.STRINGID:
                    res = ident.Stringid;
                    break;
                case FIELD_ID.FURNIERID:
                    res = ident.Veneer_ID;
                    break;
                case FIELD_ID.GROUPNAME:
                    res = ident.Grpname;
                    break;
                case FIELD_ID.SERIALTEXT:
                    res = ident.Serialtext;
                    break;
                case FIELD_ID.ARTICLE_ID:
                    res = ident.Article_Id;
                    break;
            }
            return res;
        }

        // 4
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // Gives the maximum input length of a text row, taken from the size of its database
            // column.
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IIdent))
                throw new NotSupportedException();
            return GetStringLength((IIdent)fields, (FIELD_ID)fieldId);
        }

        /// <summary>
        /// Each string key maps to the column name passed to GetFieldInfo for its Ident property.
        /// Keys that have no column log a warning and yield 0.
        /// </summary>
        private int GetStringLength(IIdent ident, FIELD_ID type)
        {
            int res = 0;

            switch (type)
            {
                case FIELD_ID.TEILEBEZEICHNUNG:
                    res = ident.GetFieldInfo("Typname").ColumnSize;
                    break;
                case FIELD_ID.BESTELLNR:
                    res = ident.GetFieldInfo("SOrder").ColumnSize;
                    break;
                case FIELD_ID.PREIS:
                    res = ident.GetFieldInfo("Cost").ColumnSize;
                    break;
                case FIELD_ID.KOMMENTAR:
                    res = ident.GetFieldInfo("Comment").ColumnSize;
                    break;
                case FIELD_ID.NCNUMMER:
                    res = ident.GetFieldInfo("Ncnumber").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO1:
                    res = ident.GetFieldInfo("Info1").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO2:
                    res = ident.GetFieldInfo("Info2").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO3:
                    res = ident.GetFieldInfo("Info3").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO4:
                    res = ident.GetFieldInfo("Info4").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO5:
                    res = ident.GetFieldInfo("Info5").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO6:
                    res = ident.GetFieldInfo("Info6").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO7:
                    res = ident.GetFieldInfo("Info7").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO8:
                    res = ident.GetFieldInfo("Info8").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO9:
                    res = ident.GetFieldInfo("Info9").ColumnSize;
                    break;
                case FIELD_ID.IDENTINFO10:
                    res = ident.GetFieldInfo("Info10").ColumnSize;
                    break;
                case FIELD_ID.FERTIGUNGSCODE:
                    res = ident.GetFieldInfo("Prodcode").ColumnSize;
                    break;
                case FIELD_ID.STRINGID:
                    res = ident.GetFieldInfo("Stringid").ColumnSize;
                    break;
                case FIELD_ID.FURNIERID:
                    res = ident.GetFieldInfo("Veneer_ID").ColumnSize;
                    break;
                case FIELD_ID.GROUPNAME:
                    res = ident.GetFieldInfo("Grpname").ColumnSize;
                    break;
                case FIELD_ID.SERIALTEXT:
                    res = ident.GetFieldInfo("Serialtext").ColumnSize;
                    break;
                case FIELD_ID.ARTICLE_ID:
                    res = ident.GetFieldInfo("Article_Id").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.DDXEROR, SeverityE.Warning, string.Format("FertigungsprinzipienPropertyGridViewModel.GetStringLength(IIdent, FIELD_ID): type {0} not implemented, res == 0", type));
                    res = 0;
                    break;
            }
            return res;
        }

        // 3
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Supplies the current value shown by a combo box row.
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IIdent))
                throw new NotSupportedException();
            return GetComboBoxValue((IIdent)fields, (FIELD_ID)fieldId);
        }

        /// <summary>
        /// String-backed combo keys return their text through GetStringValue, and STRINGPOS returns
        /// its integer position. Every other key returns null, including Info 5 to 10 and
        /// GROUPTYPE.
        /// </summary>
        private object GetComboBoxValue(IIdent ident, FIELD_ID type)
        {
            object res = null;
            switch (type)
            {
                case FIELD_ID.TEILEBEZEICHNUNG:
                case FIELD_ID.BESTELLNR:
                case FIELD_ID.PREIS:
                case FIELD_ID.KOMMENTAR:
                case FIELD_ID.NCNUMMER:
                case FIELD_ID.IDENTINFO1:
                case FIELD_ID.IDENTINFO2:
                case FIELD_ID.IDENTINFO3:
                case FIELD_ID.IDENTINFO4:
                case FIELD_ID.SERIALTEXT:
                    res = GetStringValue(ident, type);
                    break;
                case FIELD_ID.STRINGPOS:
                    res = ident.Stringpos;
                    break;
            }

            return res;
        }

        // 3
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            // Supplies the ticked state of a checkbox row.
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IIdent))
                throw new NotSupportedException();
            return GetCheckBoxValue((IIdent)fields, (FIELD_ID)fieldId);
        }

        /// <summary>
        /// The flags are stored as integers, so any non-zero value reads as checked; 1 and 2 both
        /// show a tick. Keys that are not flags read false.
        /// </summary>
        private bool GetCheckBoxValue(IIdent ident, FIELD_ID type)
        {
            bool res = false;

            switch (type)
            {
                case FIELD_ID.BOMFLAG:
                    res = ident.Bomflag != 0;
                    break;
                case FIELD_ID.CUTFLAG:
                    res = ident.Cutflag != 0;
                    break;
                case FIELD_ID.NCFLAG:
                    res = ident.Ncflag != 0;
                    break;
                case FIELD_ID.CAMMAXFLAG:
                    res = ident.Cammaxflag != 0;
                    break;
                case FIELD_ID.KAUFTEIL:
                    res = ident.Purflag != 0;
                    break;
                default:
                    break;
            }
            return res;
        }

        // 3
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            // Returns the icon for each row. One switch covers all keys, and unlisted keys get the
            // NO_IMAGE resource.
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IIdent))
                throw new NotSupportedException();
            ImageSource image = null;

            switch ((FIELD_ID)fieldId)
            {
                case FIELD_ID.TEILEBEZEICHNUNG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_BAUTEILNAME);
                    break;
                case FIELD_ID.PREIS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_PRICE);
                    break;
                case FIELD_ID.BESTELLNR:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_BESTELLNR);
                    break;
                case FIELD_ID.KOMMENTAR:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_KOMMENTAR);
                    break;
                case FIELD_ID.BOMFLAG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_ART_PARTLIST);
                    break;
                case FIELD_ID.CUTFLAG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_ART_CUTLIST);
                    break;
                case FIELD_ID.NCFLAG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_NC_CREATENC);
                    break;
                case FIELD_ID.NCNUMMER:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_NC_NUM);
                    break;
                case FIELD_ID.KAUFTEIL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_BUYPART);
                    break;
                case FIELD_ID.IDENTINFO1:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_IDENTINF);
                    break;
                case FIELD_ID.IDENTINFO2:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_IDENTINF);
                    break;
                case FIELD_ID.IDENTINFO3:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_IDENTINF);
                    break;
                case FIELD_ID.IDENTINFO4:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_IDENTINF);
                    break;
                // Info 5 uses the same icon as CHECKSUMCONFIGURATION instead of the shared info
                // icon.
                case FIELD_ID.IDENTINFO5:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_NC_CHECK);
                    break;
                case FIELD_ID.IDENTINFO6:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_IDENTINF);
                    break;
                case FIELD_ID.IDENTINFO7:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_IDENTINF);
                    break;
                case FIELD_ID.IDENTINFO8:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_IDENTINF);
                    break;
                case FIELD_ID.IDENTINFO9:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_IDENTINF);
                    break;
                case FIELD_ID.IDENTINFO10:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_IDENTINF);
                    break;
                case FIELD_ID.FERTIGUNGSCODE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_FERTIGUNGSCODE);
                    break;
                case FIELD_ID.STRINGID:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_STRING);
                    break;
                case FIELD_ID.STRINGPOS:
                    // Reads the position from the held _ident, not from the fields argument: 0
                    // gives the start icon, 1 the middle, 2 the end, and any other value no image.
                    switch (_ident.Stringpos)
                    {
                        case 0:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_STRING_POS_START);
                            break;
                        case 1:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_STRING_POS_MIDDLE);
                            break;
                        case 2:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_STRING_POS_END);
                            break;
                        default:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                            break;
                    }
                    break;
                case FIELD_ID.GROUPTYPE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);
                    break;
                case FIELD_ID.GROUPNAME:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);
                    break;
                case FIELD_ID.FURNIERID:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_FUNIERID);
                    break;
                case FIELD_ID.SERIALTEXT:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_SERIALTEXT);
                    break;
                case FIELD_ID.CHECKSUMCONFIGURATION:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_NC_CHECK);
                    break;
                case FIELD_ID.CAMMAXFLAG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_CAMMAX);
                    break;
                case FIELD_ID.ARTICLE_ID:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_ARTNUM);
                    break;
                default:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }

            return image;
        }

        // 2
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // Writes the text of a row back to the record.
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IIdent))
                throw new NotSupportedException();
            SetStringValue((IIdent)fields, (FIELD_ID)fieldId, newValue);
        }

        /// <summary>
        /// Only string properties are written here. Flags are written by SetCheckBoxValue and the
        /// string position by SetComboBoxValue; the remaining listed keys are ignored.
        /// </summary>
        private void SetStringValue(IIdent ident, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.TEILEBEZEICHNUNG:
                    ident.Typname = newValue;
                    break;
                case FIELD_ID.BESTELLNR:
                    ident.SOrder = newValue;
                    break;
                case FIELD_ID.PREIS:
                    ident.Cost = newValue;
                    break;
                case FIELD_ID.KOMMENTAR:
                    ident.Comment = newValue;
                    break;
                case FIELD_ID.NCNUMMER:
                    ident.Ncnumber = newValue;
                    break;
                case FIELD_ID.IDENTINFO1:
                    ident.Info1 = newValue;
                    break;
                case FIELD_ID.IDENTINFO2:
                    ident.Info2 = newValue;
                    break;
                case FIELD_ID.IDENTINFO3:
                    ident.Info3 = newValue;
                    break;
                case FIELD_ID.IDENTINFO4:
                    ident.Info4 = newValue;
                    break;
                case FIELD_ID.IDENTINFO5:
                    ident.Info5 = newValue;
                    break;
                case FIELD_ID.IDENTINFO6:
                    ident.Info6 = newValue;
                    break;
                case FIELD_ID.IDENTINFO7:
                    ident.Info7 = newValue;
                    break;
                case FIELD_ID.IDENTINFO8:
                    ident.Info8 = newValue;
                    break;
                case FIELD_ID.IDENTINFO9:
                    ident.Info9 = newValue;
                    break;
                case FIELD_ID.IDENTINFO10:
                    ident.Info10 = newValue;
                    break;
                case FIELD_ID.FERTIGUNGSCODE:
                    ident.Prodcode = newValue;
                    break;
                case FIELD_ID.STRINGID:
                    ident.Stringid = newValue;
                    break;
                case FIELD_ID.FURNIERID:
                    ident.Veneer_ID = newValue;
                    break;
                case FIELD_ID.GROUPNAME:
                    ident.Grpname = newValue;
                    break;
                case FIELD_ID.SERIALTEXT:
                    ident.Serialtext = newValue;
                    break;
                case FIELD_ID.ARTICLE_ID:
                    ident.Article_Id = newValue;
                    break;
                case FIELD_ID.BOMFLAG:
                case FIELD_ID.CUTFLAG:
                case FIELD_ID.NCFLAG:
                case FIELD_ID.KAUFTEIL:
                case FIELD_ID.STRINGPOS:
                case FIELD_ID.GROUPTYPE:
                case FIELD_ID.CHECKSUMCONFIGURATION:
                case FIELD_ID.CAMMAXFLAG:
                default:
                    break;
            }
        }

        // 2
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            // Writes the chosen list element back to the record.
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IIdent))
                throw new NotSupportedException();
            SetComboBoxValue((IIdent)fields, (FIELD_ID)fieldId, newValue);
        }

        /// <summary>
        /// For string-backed combo keys, the element's Key is stored, and a null selection stores
        /// an empty string. For STRINGPOS, the element's Index is stored and the cached image on
        /// the position box is cleared first, because that image depends on the stored position.
        /// Other keys, including GROUPTYPE, are ignored.
        /// </summary>
        private void SetComboBoxValue(IIdent ident, FIELD_ID type, DataListElement newValue)
        {

            switch (type)
            {
                case FIELD_ID.TEILEBEZEICHNUNG:
                case FIELD_ID.BESTELLNR:
                case FIELD_ID.PREIS:
                case FIELD_ID.KOMMENTAR:
                case FIELD_ID.NCNUMMER:
                case FIELD_ID.IDENTINFO1:
                case FIELD_ID.IDENTINFO2:
                case FIELD_ID.IDENTINFO3:
                case FIELD_ID.IDENTINFO4:
                case FIELD_ID.SERIALTEXT:
                    if (newValue != null)
                    {
                        SetStringValue(ident, type, newValue.Key);
                    }
                    else
                    {
                        SetStringValue(ident, type, string.Empty);
                    }
                    break;
                case FIELD_ID.STRINGPOS:
                    if (_cbStrangpos != null)
                        _cbStrangpos.Image = null;
                    ident.Stringpos = newValue.Index;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes a checkbox state back to the record.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IIdent))
                throw new NotSupportedException();
            SetCheckBoxValue((IIdent)fields, (FIELD_ID)fieldId, newValue);
        }

        /// <summary>
        /// Flags are stored as 1 for ticked and 0 for unticked.
        /// </summary>
        private void SetCheckBoxValue(IIdent ident, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.BOMFLAG:
                    ident.Bomflag = newValue ? 1 : 0;
                    break;
                case FIELD_ID.CUTFLAG:
                    ident.Cutflag = newValue ? 1 : 0;
                    break;
                case FIELD_ID.NCFLAG:
                    ident.Ncflag = newValue ? 1 : 0;
                    break;
                case FIELD_ID.CAMMAXFLAG:
                    ident.Cammaxflag = newValue ? 1 : 0;
                    break;
                case FIELD_ID.KAUFTEIL:
                    ident.Purflag = newValue ? 1 : 0;

                    // Example: with no article-id setting and the Kaufteil row shown, ticking sets
                    // Purflag to 1 and enables the article number box, and unticking sets it to 0
                    // and disables the box.
                    if (_artikelnummerTextBox != null)
                        _artikelnummerTextBox.Enabled = IsArtikelnummerVisible;
                    break;
                case FIELD_ID.NCNUMMER:
                default:
                    break;
            }
        }

        /// <summary>
        /// Computes the visibility flags and the info labels once. Either service may fail to
        /// resolve, and the flags it would feed then keep their start values. The full view
        /// defaults to true when the API or its answer is missing.
        /// </summary>
        private void GetImosSettings()
        {
            IimosAPIInterface imosApi;
            ServiceLocator.TryResolve(out imosApi);
            
            IHistoryTreeViewModel historyTreeViewModel;
            ServiceLocator.TryResolve(out historyTreeViewModel);

            _showFertigungsinfoKomplett = imosApi?.IsFieldVisible(GlobalFieldIds.SdvNcDetails) ?? true;
            // Without the history service, the Kaufteil and BOM rows keep their start value,
            // shown.
            if (historyTreeViewModel != null)
            {
                // Wenn wir nicht ab Mvk ab dem Mvk-Verteiler kommen, dann lasse alles auf Standardwerten.
                var ctcvm = historyTreeViewModel.ComeFrom();
                if (ctcvm != null)
                {
                    // Only the origin screen's type matters here; no origin leaves the flags
                    // unchanged.
                    switch (ctcvm.CurrentType)
                    {
                        case EnumShare.SelectedObjItemType.Ident:
                        case EnumShare.SelectedObjItemType.Fertigungsprinzipien: // fall through

                            // Opened from an Ident or from this screen: the full view, the
                            // Kaufteil row and the BOM row are all switched off.
                            _showFertigungsinfoKomplett = _showPurflag = _showBomflag = false;
                            break;
                        
                            case EnumShare.SelectedObjItemType.MassvariableKaufteile:
                            var pgvm = ctcvm.ParentContentViewModel?.ContentViewModel as Massvariable_KaufteilePropertyGridViewModel;
                            if (pgvm != null)
                            {
                                // From the purchased-parts screen: the full view and the BOM row
                                // follow IsEigenfertigungsMvk, with null counting as false, and
                                // the Kaufteil row is shown. If the parent is not that grid, the
                                // flags are left unchanged.
                                _showFertigungsinfoKomplett = _showBomflag = pgvm.IsEigenfertigungsMvk == true;
                                _showPurflag = true;
                            }
                            break;

                        default:
                            // Any other origin: the Kaufteil and BOM rows follow the full view.
                            _showPurflag = _showBomflag = _showFertigungsinfoKomplett;
                            break;
                    }
                }
            }

            // The settings below need the API. Without it, the info labels stay as declared, Info
            // 5 stays hidden, the CAMMAX, group and serial text rows stay hidden, and
            // _showArticleId stays false.
            if (imosApi != null)
            {
                for (var i = 0; i < _infoFields.Length; ++i)
                {
                    string value;
                    // Only a positive return replaces the declared label with the setting's value.
                    if (imosApi.GetImosEnvSetting(_infoFields[i].iniKey, out value) > 0)
                        _infoFields[i].name = value;

                    // Index 4 is the fifth entry, Info 5, whose visibility follows the full view.
                    if (i == 4)
                        _infoFields[i].isVisible = _showFertigungsinfoKomplett;
                }

                // Depends on the full view, so this row is hidden whenever the origin switched the
                // full view off.
                _showCAMMAX = _showFertigungsinfoKomplett && DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.CAMMAX_FEATURE_ID,
                        HardLockCheckFags.SilentMode);

                string settingValueString; int settingValue;
                // The setting defaults to "0" and is parsed with the invariant culture. Any
                // non-zero integer shows the group rows, but only when the full view is on.
                // Example: "1" with the full view on shows them; "0", a non-number or the full
                // view off hides them.
                imosApi.GetImosIniSetting("CP_GROUP_MOD", "MODIFY", "0", out settingValueString);
                _showCpGroupMod = _showFertigungsinfoKomplett && TryParseInvariantCulture(settingValueString, out settingValue) && settingValue != 0;

                // The serial-text row follows this feature check alone.
                _showSerialText = DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.PP_VERSION, HardLockCheckFags.SilentMode);

                // A missing answer counts as false.
                _showArticleId = imosApi.IsFieldVisible(GlobalFieldIds.ArticleId) ?? false;
            }
        }

        // 4
        private ObservableCollection<DataListElement> GetPartnamesList(EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partnamesType)
        {
            // Returns null when the part-name list has not been loaded. Otherwise it filters the
            // entries by the list type's int value and maps each one to an element whose name and
            // key are the part name, with index -1. An empty element is then inserted first, so a
            // blank choice is always offered.
            ObservableCollection<DataListElement> resultList = null;
            if (_partnamesList != null)
            {
                resultList = new ObservableCollection<DataListElement>(PartnamesCollectionFilter.Filter(_partnamesList, (int)partnamesType).Select(item => new DataListElement()
                {
                    Name = item.Name,
                    Key = item.Name,
                    Index = -1
                }));
                // Leereintrag pro Liste einfügen
                resultList.Insert(0, new DataListElement()
                {
                    Name = String.Empty,
                    Key = String.Empty,
                    Index = -1
                });
            }
            return resultList;
        }

        #endregion ViewModel item methods

    }
}
