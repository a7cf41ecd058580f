/*
 * Loads one address record into a property grid and writes the edits back. FillTheGrid reads the
 * record by its save-as name or by its ID into _adress, and CreateProperies rebuilds Properties as
 * labelled groups of text boxes and combo boxes bound to that record, followed by a discount
 * expander keyed on the record's Id. The generic accessor overrides map each FIELD_ID value to one
 * Adress property for reading, writing, length and image. SaveData, SaveAs and DeleteData act on
 * the loaded _adress and its discount group, so the grid must be filled before any of them runs.
 * GetControlSettings and SetControlSettings keep group expansion by group position.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using WPFFramework.ViewModel;
using ElementManagerControl.ViewModel.Content;
using WPFFramework.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements;
using ElementManagerControl.Services.Message;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	/// <summary>
	/// Holds one Adress in _adress and its discount expander in _discountitemsGroup, and both are
	/// replaced on every fill. Each save, delete and status method works on whatever record the
	/// last FillTheGrid or GetMainDataBaseItem call left in _adress.
	/// </summary>
	public class AdressenPropertyGridViewModel : BasePropertyGridViewModel
	{
		// list of  external discounts
	    private AdressenExpanderPropertyViewModel _discountitemsGroup = null;

		/// <summary>
		/// The record shown in the grid. It is set by FillTheGrid and lazily by
		/// GetMainDataBaseItem, and it is read by every group builder, accessor and persistence
		/// method.
		/// </summary>
		protected Adress _adress = null;
	    public Adress Adress
	    {
	        get { return _adress; }
	        set { _adress = value; }
	    }

        /// <summary>
        /// CreateProperies reads this flag, and FillGroupProperty_Bedingungen reads it too.
        /// Changing it has no effect on the shown grid until the grid is filled again.
        /// </summary>
        public bool IsInternallMode
	    {
	        get { return _isInternalMode; }
	        set { _isInternalMode = value; }
	    }
	    /// <summary>
	    /// Defaults to true, so a new instance leaves out the Conditions group until the flag is
	    /// cleared before filling.
	    /// </summary>
	    protected bool _isInternalMode = true;

        /// <summary>
        /// CTor
        /// </summary>
        public AdressenPropertyGridViewModel()
		{

		}

        /// <summary>
        /// Virtuelle Methode zum Einfügen der entsprechenden Receiver in den MessageBroker
        /// </summary>
        /// <see cref="BasePropertyGridViewModel.AddMessageMethodsToMessageBroker"/>
        /// <see cref="BasePropertyGridViewModel.LMessageBroker"/>
        public override void AddMessageMethodsToMessageBroker()
        {
            // Registration depends on the result of the CheckBool call on a non-null
            // _messageBroker. If the broker is missing, none of the three receivers is added, and
            // the message text names that case.
            if (imosLogging.CheckBool(_messageBroker != null,
                                  CoderE.LS_BASIS,
                                  SeverityE.S_ERROR,
                                  "BasePropertyGridViewModel.AddMessageMethodsToMessageBroker(): _messageBroker == null"))
        	{
				// Three receivers are registered: item focus, user-group attribute updates and
				// selected-content icon updates.
				_messageBroker.AddReceiver<IPropertyItemFocusedMessage>(OnFocusedItem);
                _messageBroker.AddReceiver<IUpdateUserGroupAttributesMessage>(OnUpdateUserGroupAttributes);

				// anderes Element focussiert....oder gefunden
				_messageBroker.AddReceiver<IUpdateSelectedContentIcon>(OnUpdateSelectedContentIcon);
			}
        }

        /// <summary>
        /// Mode 1 makes FillTheGrid look the record up through the ID column rather than the
        /// save-as name.
        /// </summary>
        public void FillPropertyGridByID(string _ID)
        {
            FillTheGrid(_ID, 1);            
        }

        /// <summary>
        /// Implementierte virtuelle Methode
        /// </summary>
        /// <see cref="BasePropertyGridViewModel.FillPropertyGrid"/>
        public override void FillPropertyGrid(string name)
        {
            // Mode 0 makes FillTheGrid look the record up through the NAMESAVEAS column with the
            // given name.
            FillTheGrid(name, 0);
        }

        /// <summary>
        /// Only iMode 0 selects the name lookup, and any other value, such as 1 or 2, selects the
        /// ID lookup. After loading, the grid header takes the record's save-as name, and the whole
        /// property list is rebuilt from the new record.
        /// </summary>
        public void FillTheGrid(string name, int iMode)
        {
            // The header shows the contacts preview image, and the second image slot is cleared.
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CONTACTS);
            Image2 = null;                      // not used

            // item or or id
            if (iMode == 0)
            {
                // The shown loaders always return an Adress object, even when the name is empty,
                // so _adress is non-null here unless an override returns null.
                _adress = LoadAdressData(name);
            }
            else
            {
                _adress = LoadAdressDataByID(name);
            }

            // NameMaxLength comes from the NAME column size, while the displayed Name is
            // NameSaveAs. The header therefore edits the save-as name but is limited by the NAME
            // column's width.
            if (_adress != null)
            {
                Name = _adress.NameSaveAs;
                NameMaxLength = _adress.GetFieldInfo("NAME").ColumnSize;
            }
            // Rebuilding happens on every fill, so the old group view models and their expansion
            // state are thrown away. Callers that want to keep expansion must call
            // GetControlSettings before the fill and SetControlSettings after it.
            CreateProperies();
        }

        public void CreateProperies()
        {
            // The new list is assembled fully first and assigned in one step, so bound views see a
            // single replacement of Properties.
            ObservableCollection<BasePropertyViewModel> l = new ObservableCollection<BasePropertyViewModel>();

            // Allgemeine Daten 1
            GroupPropertyViewModel gCustomer = FillGroupProperty_Kunde();
            // Group order matters: Kunde, Anschrift, Nummern and Internet come first, then
            // Bedingungen only in external mode, then the discount expander. The settings methods
            // key each group on this position.
            gCustomer.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCUSTOMER_16);
            l.Add(gCustomer);

            // Anschrift
            GroupPropertyViewModel gAdress = FillGroupProperty_Anschrift();
            gAdress.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPADRESS_16);
            l.Add(gAdress);

            // Numbers
            GroupPropertyViewModel gNumbers = FillGroupProperty_Nummern();
            gNumbers.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPPHONE_16);
            l.Add(gNumbers);

            // Internet
            GroupPropertyViewModel gInternet = FillGroupProperty_Internet();
            gInternet.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPINTERNET_16);
            l.Add(gInternet);

            // Conditions - only external
            if (!_isInternalMode)
            {
                // In internal mode this block is skipped, so the group list is one group shorter
                // and the discount expander moves up by one place.
                GroupPropertyViewModel gConditions = FillGroupProperty_Bedingungen();
                gConditions.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCHARACTERISTIC_16);
                l.Add(gConditions);
            }

            // discounting
            _discountitemsGroup = new AdressenExpanderPropertyViewModel(_adress.Id, false);
            l.Add(_discountitemsGroup);

            // fields maybe destroyed
            DestroyProperties();

            // bind the new things
            this.Properties = l;
            
            // Both notifications are raised after the assignment, so views re-read the new list
            // and re-evaluate grid visibility.
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Builds the customer group, which is expanded by default. With no record it returns the
        /// labelled group with no entries.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Kunde()
        {
            GroupPropertyViewModel gp = new GroupPropertyViewModel();
            gp.Label = Translate(9548, "Kunde");            
            gp.IsExpanded = true;

            if (_adress != null)
            {
                gp.Properties.Add(CreateTextBox(19153, "Anrede", FIELD_ID.ANREDE, _adress));
                gp.Properties.Add(CreateTextBox(19154, "Vorname", FIELD_ID.VORNAME1, _adress));
                gp.Properties.Add(CreateTextBox(19155, "Weitere Vornamen", FIELD_ID.VORNAME2, _adress));

                // The surname box gets MaxLength set explicitly from the NACHNAME column size
                // after it is created.
                TextBoxPropertyViewModel tbNachName = CreateTextBox(19156, "Nachname", FIELD_ID.NACHNAME, _adress);
                tbNachName.MaxLength = _adress.GetFieldInfo("NACHNAME").ColumnSize;
                gp.Properties.Add(tbNachName);

                gp.Properties.Add(CreateTextBox(19157, "Firma", FIELD_ID.FIRMA, _adress));
                gp.Properties.Add(CreateTextBox(19158, "Kontaktkategorie", FIELD_ID.KATEGORIE, _adress));
                gp.Properties.Add(CreateTextBox(19159, "Kundennummer", FIELD_ID.KDNR, _adress));
                // The VAT rate is edited as a float. GetStringValue formats Mwst through
                // DataFieldConverter.ConvertToString, and SetStringValue parses the text back
                // through ConvertFloatFromString.
                gp.Properties.Add(CreateNumTextBox(19160, "MwSt - Satz (%)", FIELD_ID.MWST, _adress, NumBasePropertyViewModel.CONV_TYPE.FLOAT));

                // leerer Eintrag nach der Gruppe - damit die Gruppen besser getrennt erscheinen
                gp.Properties.Add(new EmptyPropertyViewModel());
            }
            return gp;
        }

        /// <summary>
        /// Builds the postal-address group, which is expanded by default and holds five text boxes
        /// when a record is loaded.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Anschrift()
        {
            GroupPropertyViewModel gp = new GroupPropertyViewModel();
            gp.Label = Translate(19161, "Adresse");
            gp.IsExpanded = true;

            if (_adress != null)
            {
                gp.Properties.Add(CreateTextBox(19162, "Straße", FIELD_ID.STR, _adress));
                gp.Properties.Add(CreateTextBox(19163, "Postleitzahl", FIELD_ID.PLZ, _adress));
                gp.Properties.Add(CreateTextBox(19164, "Ort", FIELD_ID.ORT, _adress));
                gp.Properties.Add(CreateTextBox(19165, "Land", FIELD_ID.LAND, _adress));
                gp.Properties.Add(CreateTextBox(19166, "Region", FIELD_ID.REGION, _adress));

                // leerer Eintrag nach der Gruppe - damit die Gruppen besser getrennt erscheinen
                gp.Properties.Add(new EmptyPropertyViewModel());
            }
            return gp;
        }


        /// <summary>
        /// Builds the phone group, which starts collapsed, unlike the customer and address groups.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Nummern()
        {
            GroupPropertyViewModel gp = new GroupPropertyViewModel();
            gp.Label = Translate(19167, "Telefonnummern");
            gp.IsExpanded = false;

            if (_adress != null)
            {
                gp.Properties.Add(CreateTextBox(19168, "Telefon", FIELD_ID.PHONE1, _adress));
                gp.Properties.Add(CreateTextBox(19169, "Zus. Telefon", FIELD_ID.PHONE2, _adress));
                gp.Properties.Add(CreateTextBox(19170, "Fax", FIELD_ID.FAX, _adress));
                gp.Properties.Add(CreateTextBox(19172, "Mobil", FIELD_ID.MOBILE, _adress));

                // leerer Eintrag nach der Gruppe - damit die Gruppen besser getrennt erscheinen
                gp.Properties.Add(new EmptyPropertyViewModel());
            }

            return gp;
        }

        /// <summary>
        /// Builds the email and website group, which also starts collapsed.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Internet()
        {
            GroupPropertyViewModel gp = new GroupPropertyViewModel();
            gp.Label = Translate(19171, "Internet");
            gp.IsExpanded = false;

            if (_adress != null)
            {
                gp.Properties.Add(CreateTextBox(19173, "Email", FIELD_ID.EMAIL1, _adress));
                gp.Properties.Add(CreateTextBox(19174, "Zus. Email", FIELD_ID.EMAIL2, _adress));
                gp.Properties.Add(CreateTextBox(19175, "Website", FIELD_ID.WEBSITE, _adress));

                // leerer Eintrag nach der Gruppe - damit die Gruppen besser getrennt erscheinen
                gp.Properties.Add(new EmptyPropertyViewModel());
            }

            return gp;
        }

        /// <summary>
        /// Builds the conditions group with three combo boxes whose choice lists are read from the
        /// database on every call.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Bedingungen()
        {
            GroupPropertyViewModel gp = new GroupPropertyViewModel();
            gp.Label = Translate(19176, "Bedingungen");
            gp.IsExpanded = true;

            // Visibility mirrors the mode as well. CreateProperies only adds this group in
            // external mode anyway, so here it is always visible when it is shown.
            gp.IsVisible = !_isInternalMode;
            
            if (_adress != null)
            {
                // internals
                ObservableCollection<DataListElement> ocorderConditions = new imos.Data.Model.Organizer.ConditionCollection(_sqlConnect, 1, "").GetCollectionNameList();
                gp.Properties.Add(CreateComboBox(19124, "Lieferbedingung", FIELD_ID.ORDERCONDITION, _adress, ocorderConditions));

                ObservableCollection<DataListElement> ocConditions = new imos.Data.Model.Organizer.ConditionCollection(_sqlConnect, 0, "").GetCollectionNameList();
                gp.Properties.Add(CreateComboBox(19125, "Zahlungsbedingung", FIELD_ID.PAYMENTCONDITION, _adress, ocConditions));

                // calcshemes - damit der Benutzer das auswählen kann
                ObservableCollection<DataListElement> ocCalcSchemes = new CalcShemeCollection(_sqlConnect).GetCalcShemeNameList();
                gp.Properties.Add(CreateComboBox(19026, "Kalkulationsprinzip", FIELD_ID.CALCSHEMEDEF, _adress, ocCalcSchemes));
            }
            return gp;
        }

        /// <summary>
        /// Settings
        /// </summary>
        public void SetControlSettings(Dictionary<string, bool> _settings)
        {
            int iCount = 0;
            // Properties must already be filled, so this runs after FillTheGrid or
            // CreateProperies.
            foreach (BasePropertyViewModel vm in Properties)
            {
                if (vm != null && vm is GroupPropertyViewModel)
                {
                    GroupPropertyViewModel gvm = (GroupPropertyViewModel)vm;
                    if (_settings.ContainsKey(iCount.ToString()))
                    {
                        gvm.IsExpanded = _settings[iCount.ToString()];
                    }
                    iCount++;
                }
            }
        }

        /// <summary>
        /// Settings
        /// </summary>
        public Dictionary<string, bool> GetControlSettings()
        {
            Dictionary<string, bool> l = new Dictionary<string, bool>();

            int iCount = 0;
            foreach (BasePropertyViewModel vm in Properties)
            {
                if (vm != null && vm is GroupPropertyViewModel)
                {
                    GroupPropertyViewModel gvm = (GroupPropertyViewModel)vm;
                    l.Add(iCount.ToString(), gvm.IsExpanded);
                    iCount++;
                }
            }
            return l;
        }


        /// <summary>
        /// Only the discount expander is switched to read-only here, and the address groups are
        /// left as they are.
        /// </summary>
        public void DisableGrid()
        {
            if (_discountitemsGroup != null)
            {
                // ReadOnly...setzen wir die detailinfos nicht mehr auf
                _discountitemsGroup.DisableGrid();
            }
        }

        /// <summary>
        /// Returns NONE when no record is loaded or the record's Sys flag is false. A record with
        /// Sys set is reported as DATA_WRITE_PROTECTED.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags pStatus = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_adress != null)
            {
                if (_adress.Sys)
                {
                    pStatus |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }
            return pStatus;
        }

        public void SaveData()
        {
            if (_adress != null)
            {               
                _adress.Name = string.Empty;        // search_values have to updated
                // The address row is updated before the discount items are saved, and each step is
                // skipped independently when its object is missing.
                _adress.Update();                 
            }

            if (_discountitemsGroup != null)
            {
                _discountitemsGroup.SaveItems();                
            }
        }

        /// <summary>
        /// Saves the loaded record as a new row: a fresh Guid makes Insert create a record instead
        /// of overwriting the source, and the new name goes into NameSaveAs.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_adress != null)
            {
                _adress.Id = Guid.NewGuid();
                _adress.Name = string.Empty;        // sollte eigendlich nicht eingetragen sein
                _adress.NameSaveAs = newname;
                _adress.Insert();
            }

            // Kundenrabatte mit der neuen Id speichern
            if (_discountitemsGroup != null)
            {
                // The new Id assigned above is passed on, so the copied discount items are stored
                // against the new record rather than the original.
                _discountitemsGroup.SaveNewItems(_adress.Id);
            }
        }

        /// <summary>
        /// The discount rows are removed first by the record's Id as a string, and then the address
        /// row is deleted through a WhereTemplate on the ID column.
        /// </summary>
        public void DeleteData()
        {
            if (_adress != null)
            {
                // alle enthaltenen Elemente gleich mit löschen
                CmsContactsDiscount.Delete(_sqlConnect, _adress.Id.ToString());
                _adress.Delete(new WhereTemplate() { ID = "ID", Value = _adress.Id });
            }
        }

        /// <summary>
        /// Lazily creates an empty record with default fields when none is loaded. The new object
        /// is stored in _adress, so later calls and saves use the same instance.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_adress == null)
            {
                _adress = new Adress(_sqlConnect);
                _adress.ReadEmptyFields();
            }
            return _adress;       
        }

        /// <summary>
        /// A null or empty ID skips the read and returns a new, unread Adress rather than null.
        /// Since the method is virtual, overrides replace the lookup used by FillPropertyGridByID.
        /// </summary>
        public virtual Adress LoadAdressDataByID(string _ID)
        {
            Adress Adress = new Adress(_sqlConnect);
            WhereTemplate whereTemp = new WhereTemplate() { ID = "ID", Value = _ID };
            if (!string.IsNullOrEmpty(_ID))
            {
				Adress.Read(whereTemp);
            }
            return Adress;
        }

        /// <summary>
        /// Same as the ID loader but matches the NAMESAVEAS column. An empty name also returns an
        /// unread Adress.
        /// </summary>
        public virtual Adress LoadAdressData(string ElementName)
        {
            Adress Adress = new Adress(_sqlConnect);
            WhereTemplate whereTemp = new WhereTemplate() { ID = "NAMESAVEAS", Value = ElementName };
            if (!string.IsNullOrEmpty(ElementName))
            {
				Adress.Read(whereTemp);
            }
            return Adress;
        }

	    /// <summary>
        /// Read out Data value from a field
        /// </summary>
        /// <see cref="BasePropertyGridViewModel.GetStringValue(IimosData, Enum)"/>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // The generic type is tried as a nullable FIELD_ID. Any other enum type, or data that
            // is not an IAdress, throws NotSupportedException.
            FIELD_ID? FType = type as FIELD_ID?;
            if (FType == null || !(fields is IAdress))
                throw new NotSupportedException();

            return GetStringValue(fields as IAdress, FType.Value);
        }

        /// <summary>
        /// Maps each text field to its Adress property. Fields with no case, namely the three
        /// combo-box fields, return an empty string.
        /// </summary>
        private string GetStringValue(IAdress adress, FIELD_ID type)
        {
            string value = string.Empty;

            switch (type)
            {
                case FIELD_ID.ANREDE:
                    value = adress.Anrede;
                    break;
                case FIELD_ID.VORNAME1:
                    value = adress.Vorname1;
                    break;
                case FIELD_ID.VORNAME2:
                    value = adress.Vorname2;
                    break;
                case FIELD_ID.NACHNAME:
                    value = adress.Nachname;
                    break;
                case FIELD_ID.FIRMA:
                    value = adress.Firma;
                    break;
                case FIELD_ID.KATEGORIE:
                    value = adress.Kategorie;
                    break;
                case FIELD_ID.KDNR:
                    value = adress.Kdnr;
                    break;
                case FIELD_ID.STR:
                    value = adress.Strasse;
                    break;
                case FIELD_ID.PLZ:
                    value = adress.Plz;
                    break;
                case FIELD_ID.ORT:
                    value = adress.Ort;
                    break;
                case FIELD_ID.LAND:
                    value = adress.Land;
                    break;
                case FIELD_ID.REGION:
                    value = adress.Region;
                    break;
                
                case FIELD_ID.PHONE1:
                    value = adress.Phone1;
                    break;
                case FIELD_ID.PHONE2:
                    value = adress.Phone2;
                    break;
                case FIELD_ID.FAX:
                    value = adress.Fax;
                    break;
                case FIELD_ID.MOBILE:
                    value = adress.Mobile;
                    break;

                case FIELD_ID.EMAIL1:
                    value = adress.Email1;
                    break;
                case FIELD_ID.EMAIL2:
                    value = adress.Email2;
                    break;
                case FIELD_ID.WEBSITE:
                    value = adress.Website;
                    break;

                case FIELD_ID.MWST:
                    // VAT is the only non-string field read here and is turned into text by the
                    // converter.
                    value = DataFieldConverter.ConvertToString(adress.Mwst);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Only the order condition, payment condition and calculation scheme yield a value, and
        /// every other field returns null. The HasValue check always passes once the guard above
        /// has not thrown.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? FType = type as FIELD_ID?;
            if (FType == null || !(fields is IAdress))
                throw new NotSupportedException();
            IAdress adress = fields as IAdress;
            object value = null;
            if (FType.HasValue)
                switch (FType.Value)
                {
                    case FIELD_ID.ORDERCONDITION:
                        value = adress.ConditionOrder; break;
                    case FIELD_ID.PAYMENTCONDITION:
                        value = adress.ConditionPayment; break;
                    case FIELD_ID.CALCSHEMEDEF:
                        value = adress.CalcShemeId; break;
                }
            return value;
        }
        /// <summary>
        /// Performs the same three-way mapping as the generic override, keyed directly on an
        /// IAdress and a FIELD_ID.
        /// </summary>
        private object GetComboBoxValue(IAdress adress, FIELD_ID type)
        {
            object value = null;

            switch (type)
            {
                case FIELD_ID.ORDERCONDITION:
                    value = adress.ConditionOrder;
                    break;
                case FIELD_ID.PAYMENTCONDITION:
                    value = adress.ConditionPayment;
                    break;
                case FIELD_ID.CALCSHEMEDEF:
                    value = adress.CalcShemeId;
                    break;
            }
            return value;          
        }

        /// <summary>
        /// Uses the same FIELD_ID and IAdress guard as the other generic accessors before
        /// dispatching.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? FType = type as FIELD_ID?;
            if (FType == null || !(fields is IAdress))
                throw new NotSupportedException();
            return GetImage(fields as IAdress, FType.Value);
        }

        /// <summary>
        /// Every FIELD_ID value has a case here, and each of them returns the NO_IMAGE resource.
        /// </summary>
        private ImageSource GetImage(IAdress adress, FIELD_ID type)
        {
            ImageSource src = null;
            switch (type)
            {
                case FIELD_ID.ANREDE:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.VORNAME1:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.VORNAME2:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.NACHNAME:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.FIRMA:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.KATEGORIE:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.KDNR:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.STR:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.PLZ:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ORT:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.LAND:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.REGION:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.WEBSITE:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;

                case FIELD_ID.PHONE1:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.PHONE2:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.FAX:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.MOBILE:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;

                case FIELD_ID.EMAIL1:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.EMAIL2:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ORDERCONDITION:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.PAYMENTCONDITION:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.CALCSHEMEDEF:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.MWST:
                    src = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }
            return src;
        }

        /// <summary>
        /// Liefert die maximale Länge eines Feldes - etwa für TextBoxen
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // Uses the same guard as the other accessors. An unsupported type or data object
            // throws instead of returning a length.
            FIELD_ID? FType = type as FIELD_ID?;
            if (FType == null || !(fields is IAdress))
                throw new NotSupportedException();
            return GetStringLength(fields as IAdress, FType.Value);
        }

        /// <summary>
        /// Returns the column size of the database field behind each text field. The salutation
        /// case reads the NAME column's size.
        /// </summary>
        private int GetStringLength(IAdress center, FIELD_ID type)
        {
            int value = 0;

            switch (type)
            {
                case FIELD_ID.ANREDE:
                    value = center.GetFieldInfo("NAME").ColumnSize;
                    break;
                case FIELD_ID.VORNAME1:
                    value = center.GetFieldInfo("VORNAME1").ColumnSize;
                    break;
                case FIELD_ID.VORNAME2:
                    value = center.GetFieldInfo("VORNAME2").ColumnSize;
                    break;
                case FIELD_ID.NACHNAME:
                    value = center.GetFieldInfo("NACHNAME").ColumnSize;
                    break;
                case FIELD_ID.FIRMA:
                    value = center.GetFieldInfo("FIRMA").ColumnSize;
                    break;
                case FIELD_ID.KATEGORIE:
                    value = center.GetFieldInfo("KATEGORIE").ColumnSize;
                    break;
                case FIELD_ID.KDNR:
                    value = center.GetFieldInfo("KDNR").ColumnSize;
                    break;
                case FIELD_ID.STR:
                    value = center.GetFieldInfo("STR").ColumnSize;
                    break;
                case FIELD_ID.PLZ:
                    value = center.GetFieldInfo("PLZ").ColumnSize;
                    break;
                case FIELD_ID.ORT:
                    value = center.GetFieldInfo("ORT").ColumnSize;
                    break;
                case FIELD_ID.LAND:
                    value = center.GetFieldInfo("LAND").ColumnSize;
                    break;
                case FIELD_ID.REGION:
                    value = center.GetFieldInfo("REGION").ColumnSize;
                    break;
                case FIELD_ID.WEBSITE:
                    value = center.GetFieldInfo("WEBSITE").ColumnSize;
                    break;

                case FIELD_ID.PHONE1:
                    value = center.GetFieldInfo("PHONE1").ColumnSize;
                    break;
                case FIELD_ID.PHONE2:
                    value = center.GetFieldInfo("PHONE2").ColumnSize;
                    break;
                case FIELD_ID.FAX:
                    value = center.GetFieldInfo("FAX").ColumnSize;
                    break;
                case FIELD_ID.MOBILE:
                    value = center.GetFieldInfo("MOBILE").ColumnSize;
                    break;

                case FIELD_ID.EMAIL1:
                    value = center.GetFieldInfo("EMAIL1").ColumnSize;
                    break;
                case FIELD_ID.EMAIL2:
                    value = center.GetFieldInfo("EMAIL2").ColumnSize;
                    break;

                // MWST and the three combo-box fields fall through to here. They return 0 and log
                // a warning that names the field.
                default:
                    imosLogging.Log(CoderE.LS_BASIS, SeverityE.S_WARNING, String.Format("AdressenPropertyGridViewModel.GetStringLength(IAdress, FIELD_ID): type {0} not implemented, res == 0", type));
                    value = 0;
                    break;
            }
            return value;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // Uses the same guard as the readers, so a wrong enum type or a non-IAdress object
            // throws NotSupportedException.
            FIELD_ID? FType = type as FIELD_ID?;
            if (FType == null || !(fields is IAdress))
                throw new NotSupportedException();
            SetStringValue(fields as IAdress, FType.Value, newValue);
        }

        /// <summary>
        /// Writes the edited text straight into the matching Adress property. Nothing reaches the
        /// database until SaveData or SaveAs runs.
        /// </summary>
        private void SetStringValue(IAdress adress, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.ANREDE:
                    adress.Anrede = newValue;
                    break;
                case FIELD_ID.VORNAME1:
                    adress.Vorname1 = newValue;
                    break;
                case FIELD_ID.VORNAME2:
                    adress.Vorname2 = newValue;
                    break;
                case FIELD_ID.NACHNAME:
                    adress.Nachname = newValue;
                    break;
                case FIELD_ID.FIRMA:
                    adress.Firma = newValue;
                    break;
                case FIELD_ID.KATEGORIE:
                    adress.Kategorie = newValue;
                    break;
                case FIELD_ID.KDNR:
                    adress.Kdnr = newValue;
                    break;
                case FIELD_ID.STR:
                    adress.Strasse = newValue;
                    break;
                case FIELD_ID.PLZ:
                    adress.Plz = newValue;
                    break;
                case FIELD_ID.ORT:
                    adress.Ort = newValue;
                    break;
                case FIELD_ID.LAND:
                    adress.Land = newValue;
                    break;
                case FIELD_ID.REGION:
                    adress.Region = newValue;
                    break;
                case FIELD_ID.WEBSITE:
                    adress.Website = newValue;
                    break;

                case FIELD_ID.PHONE1:
                    adress.Phone1 = newValue;
                    break;
                case FIELD_ID.PHONE2:
                    adress.Phone2 = newValue;
                    break;
                case FIELD_ID.FAX:
                    adress.Fax = newValue;
                    break;
                case FIELD_ID.MOBILE:
                    adress.Mobile = newValue;
                    break;

                case FIELD_ID.EMAIL1:
                    adress.Email1 = newValue;
                    break;
                case FIELD_ID.EMAIL2:
                    adress.Email2 = newValue;
                    break;                         
                
                case FIELD_ID.MWST:
                    // The float is parsed from the text, and Mwst is set inside the callback that
                    // receives the parsed value.
                    DataFieldConverter.ConvertFloatFromString(newValue, (float f) => { adress.Mwst = f;});
                    break;

                // Combo-box fields are ignored here, because their values arrive through
                // SetComboBoxValue as list elements.
                case FIELD_ID.ORDERCONDITION:
				case FIELD_ID.PAYMENTCONDITION:
                case FIELD_ID.CALCSHEMEDEF:
                    break;
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? FType = type as FIELD_ID?;
            // Unlike the other generic accessors, this one has no NotSupportedException guard, and
            // data that is not an IAdress is skipped without any write.
            if (fields is IAdress)
                SetComboBoxValue(fields as IAdress, FType.Value, newValue);
        }

        /// <summary>
        /// Stores only the Key of the chosen list element. newValue must be non-null for the three
        /// handled fields, and other fields are ignored.
        /// </summary>
        private void SetComboBoxValue(IAdress adress, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.ORDERCONDITION:
                    adress.ConditionOrder = newValue.Key;
                    break;
                case FIELD_ID.PAYMENTCONDITION:
                    adress.ConditionPayment = newValue.Key;
                    break;
                case FIELD_ID.CALCSHEMEDEF:
                    adress.CalcShemeId = newValue.Key; ;
                    break;

            }
        }

        /// <summary>
        /// Diese Felder werden auf die Maske gebracht 
        /// </summary>
        enum FIELD_ID
        {   
            /// <summary>
            /// The enum is nested without a modifier, so it is private to this class, and only
            /// these values pass the generic accessors' FIELD_ID check. Each value selects one
            /// Adress property, with the last four handled by the combo-box and float paths.
            /// </summary>
            ANREDE,
            VORNAME1,
            VORNAME2,
            NACHNAME,
            FIRMA,
            KATEGORIE,
            KDNR,
            STR,
            PLZ,
            ORT,
            LAND,
            REGION,
            WEBSITE,

            PHONE1,
            PHONE2,
            FAX,
            MOBILE,

            EMAIL1,
            EMAIL2,

            ORDERCONDITION,
            PAYMENTCONDITION,
            CALCSHEMEDEF,

            MWST
        }
    }
}
