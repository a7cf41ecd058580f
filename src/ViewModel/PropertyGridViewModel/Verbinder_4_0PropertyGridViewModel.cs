/*
 * Shows one Verbind record, read by name, as a property grid with three groups: Verwaltung,
 * Einstellungen and Partner und Bearbeitungen. FillPropertyGrid loads the record through LoadData
 * and then calls CreateProperies, which builds each group from the shared _verbind field. Each
 * grid row carries a FIELD_ID key, and the overridden Get/Set hooks switch on that key to read or
 * write the matching record field. Picking a new Typ in the combo box writes the type and rebuilds
 * the Einstellungen rows. SaveData, SaveAs and DeleteData act on whichever record was loaded last.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class Verbinder_4_0PropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Objects

        /// <summary>
        /// These keys are passed to the Create* helpers and come back as the generic argument of
        /// the Get/Set overrides, which switch on them, so a new field needs a case in each
        /// override that should handle it.
        /// </summary>
        private enum FIELD_ID
        {
            COST,
            CFAKTOR,
            ORDER,
            ARTIKEL_NR,
            VISUALISIERUNGSGRAD,
            ZEICHNUNGSNAME,
            VERBINDER_TYP_LIST
        }

        #endregion


        #region Members

        /// <summary>
        /// Filled from the service locator in the constructor and used to fetch the list behind the
        /// Typ combo box.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// The record that every row reads and writes; FillPropertyGrid replaces it each time it
        /// loads.
        /// </summary>
        protected Verbind _verbind;
        private GroupPropertyViewModel _groupVerwaltung;
        private GroupPropertyViewModel _groupEinstellung;
        private GroupPropertyViewModel _groupPartner;
        /// <summary>
        /// The Typ row is created once per CreateProperies and kept here, so FillEinstellungen can
        /// re-add the same instance after clearing the group instead of building a new one.
        /// </summary>
        private BasePropertyViewModel _einstellungTyp;

        #endregion

        #region Constructor

        public Verbinder_4_0PropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _dataList);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Reads the named record into a new Verbind on the base class's _sqlConnect; virtual so a
        /// subclass can load it another way.
        /// </summary>
        public virtual Verbind LoadData(string Name)
        {
            var tempVerbind = new Verbind(_sqlConnect);
            tempVerbind.Read(Name);
            return tempVerbind;
        }

        /// <summary>
        /// Creates an empty record with ReadEmptyFields when nothing is loaded, stores it in
        /// _verbind, and returns that same object on later calls.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_verbind == null)
            {
                _verbind = new Verbind(_sqlConnect);
                _verbind.ReadEmptyFields();
            }
            return _verbind;
        }

        /// <summary>
        /// Clears both images first so nothing from the previous record stays visible, then loads
        /// the record, copies its name and rebuilds the grid.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;
            _verbind = LoadData(name);
            if (_verbind != null)
                Name = _verbind.Name;
            CreateProperies();
        }

        /// <summary>
        /// All three groups go into a new collection before DestroyProperties tears down the old
        /// one; only then are the collections swapped and change notifications raised for
        /// Properties and PropertyGridVisible.
        /// </summary>
        public void CreateProperies()
        {
            var newList = new ObservableCollection<BasePropertyViewModel>();
            var tempProp = FillVerwaltungProperties();
            tempProp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            newList.Add(tempProp);
            tempProp = FillEinstellungenProperties();
            tempProp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            newList.Add(tempProp);
            tempProp = FillPartnerProperties();
            tempProp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            newList.Add(tempProp);
            DestroyProperties();
            Properties = newList;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// This group only gets a label and an image; no rows are added to it.
        /// </summary>
        private GroupPropertyViewModel FillPartnerProperties()
        {
            _groupPartner = new GroupPropertyViewModel(); 
            _groupPartner.Label = Translate(10741, "Partner und Bearbeitungen");
            _groupPartner.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            return _groupPartner;
        }
        
        private GroupPropertyViewModel FillVerwaltungProperties()
        {
            _groupVerwaltung = new GroupPropertyViewModel();
            _groupVerwaltung.Label = Translate(7070, "Verwaltung");
            _groupVerwaltung.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            // Without a loaded record the group is returned with only its label and image.
            if (_verbind != null)
            {
                _groupVerwaltung.Properties.Add(CreateNumTextBox(7011, "Kosten", FIELD_ID.COST, _verbind, NumBasePropertyViewModel.CONV_TYPE.FLOAT_CONV));  
                _groupVerwaltung.Properties.Add(CreateNumVarTextBox(9365, "Kalkulationsfaktor", FIELD_ID.CFAKTOR, _verbind, NumBasePropertyViewModel.CONV_TYPE.FLOAT_CONV)); 
                _groupVerwaltung.Properties.Add(CreateTextBox(7012, "Bestellnummer", FIELD_ID.ORDER, _verbind));
                _groupVerwaltung.Properties.Add(CreateTextBox(7013, "Artikelnummer", FIELD_ID.ARTIKEL_NR, _verbind));
                // The as-cast yields null if GetNameList returns some other collection type, and
                // the combo box then receives null as its content.
                var contentList = new VisugradCollection(_sqlConnect).GetNameList() as ObservableCollection<DataListElement>;
                _groupVerwaltung.Properties.Add(CreateComboBox(7631, "Darstellen ab Visualisierungsgrand", FIELD_ID.VISUALISIERUNGSGRAD, _verbind, contentList));
                var item = CreateTextBoxWithOpenFiledialog(7014, "Zeichnungsname", FIELD_ID.ZEICHNUNGSNAME, _verbind);
                // The dialog lists only .sld files; when a chosen path is written back,
                // SetStringValue replaces the <SYS> prefix.
                item.Filter = "SLD (.sld)|*.sld";
                item.InitialDir = "<SYS>\\Info\\SLD";
                _groupVerwaltung.Properties.Add(item);
            }
            return _groupVerwaltung;
        }

        private GroupPropertyViewModel FillEinstellungenProperties()
        {
            _groupEinstellung = new GroupPropertyViewModel();
            _groupEinstellung.Label = Translate(7071, "Einstellungen");
            _groupEinstellung.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            // The Typ combo box is filled from VERBINDER_TYP_LIST; its value passes through
            // GetComboBoxValue and SetComboBoxValue.
            _einstellungTyp = CreateComboBox(7016, "Typ", FIELD_ID.VERBINDER_TYP_LIST, _verbind, _dataList.GetList(IMOSDATALIST_TYPE.VERBINDER_TYP_LIST));
            FillEinstellungen();
            return _groupEinstellung;
        }

        /// <summary>
        /// Rebuilds the settings rows from the record's current type, both when the group is first
        /// built and after the type changes; it does nothing if the group does not exist yet.
        /// </summary>
        private void FillEinstellungen()
        {
            if (_groupEinstellung == null) return;
            // Clearing first keeps rows from piling up on repeated calls, and the kept Typ row is
            // then re-added at the top.
            _groupEinstellung.DestroyProperties(true);
            _groupEinstellung.Properties.Add(_einstellungTyp);
            // Only types 0 and 1 get the extra numeric row; changing the type from 1 to 2 drops
            // that row on the next rebuild.
            if (_verbind.Type == 0 || _verbind.Type == 1)
                _groupEinstellung.Properties.Add(CreateNumTextBox(7021, "Einfügepunkt", FIELD_ID.COST, _verbind, NumBasePropertyViewModel.CONV_TYPE.FLOAT_CONV)); 
        }

        /// <summary>
        /// Returns DATA_WRITE_PROTECTED when the loaded record has its Sys flag set, and NONE when
        /// no record is loaded or the flag is clear.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            var returnValue = ContentBaseItemViewModel.StatusFlags.NONE;
                if (_verbind != null)
                    if (_verbind.Sys)
                        returnValue |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                return returnValue;
        }

        public void SaveData()
        {
            if (_verbind != null)
                _verbind.Update();
        }

        /// <summary>
        /// Renames the record in memory and then inserts it as a new entry; the loaded object keeps
        /// the new name afterwards.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_verbind != null)
            {
                _verbind.Name = newname;
                _verbind.Insert();
            }
        }

        public void DeleteData()
        {
            if (_verbind != null)
                _verbind.Delete();
        }

        /// <summary>
        /// Deletes by name without loading the record, and does nothing for a null or empty name.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
                Verbind.Delete(sqlConnect, name, temporary);
        }

        #endregion

        #region Virtuals

        /// <summary>
        /// Each override first checks that the key is a FIELD_ID and that the data implements
        /// IVerbind, and throws NotSupportedException otherwise; keys without a case here, such as
        /// the combo box fields, return an empty string.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IVerbind))
                throw new NotSupportedException();
            var verbind = (IVerbind)fields;
            string value = string.Empty;
            switch (fieldId)
            {
                case FIELD_ID.COST:
                    // Cost is numeric and goes through DataFieldConverter, while the calculation
                    // factor is stored and shown as a plain string.
                    value = DataFieldConverter.ConvertToString(verbind.Cost);
                    break;
                case FIELD_ID.CFAKTOR:
                    value = verbind.SCFactor;
                    break;
                case FIELD_ID.ORDER:
                    value = verbind.OrderId;
                    break;
                case FIELD_ID.ARTIKEL_NR:
                    value = verbind.Artikelnr;
                    break;
                case FIELD_ID.ZEICHNUNGSNAME:
                    value = verbind.D_Name;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Only the two combo box keys produce a value; any other key returns null.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IVerbind))
                throw new NotSupportedException();
            var verbind = (IVerbind)fields;
            object value = null;
            switch (fieldId)
            {
                case FIELD_ID.VISUALISIERUNGSGRAD:
                    value = verbind.Visugrad;
                    break;
                case FIELD_ID.VERBINDER_TYP_LIST:
                    value = verbind.Type;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Unlike the other overrides, every FIELD_ID value has a case here, and several of them
        /// map to NO_IMAGE.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IVerbind))
                throw new NotSupportedException();
            ImageSource image = null;
            switch (fieldId)
            {
                case FIELD_ID.COST:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.CFAKTOR:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_KALKULATION);
                    break;
                case FIELD_ID.ORDER:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_STUECKLISTENINFO_BESTELLNR);
                    break;
                case FIELD_ID.ARTIKEL_NR:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_STUECKLISTENINFO_ARTIKELNR);
                    break;
                case FIELD_ID.VISUALISIERUNGSGRAD:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ZEICHNUNGSNAME:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.VERBINDER_TYP_LIST:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }
            return image;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IVerbind))
                throw new NotSupportedException();
            var verbind = (IVerbind) fields;
            switch (fieldId)
            {
                case FIELD_ID.COST:
                    // Cost is assigned inside the callback passed to ConvertFloatFromString, not
                    // directly from newValue.
                    DataFieldConverter.ConvertFloatFromString(newValue, f => { verbind.Cost = f; });
                    break;
                case FIELD_ID.CFAKTOR:
                    verbind.SCFactor = newValue;
                    break;
                case FIELD_ID.ORDER:
                    verbind.OrderId = newValue;
                    break;
                case FIELD_ID.ARTIKEL_NR:
                    verbind.Artikelnr = newValue;
                    break;
                case FIELD_ID.ZEICHNUNGSNAME:
                    // For example, "<SYS>\Info\SLD\abc.sld" becomes ".\Info\SLD\abc.sld", and
                    // D_Name then stores just "abc", with no folder or extension.
                    newValue = newValue.Replace("<SYS>", ".");
                    verbind.D_Name = System.IO.Path.GetFileNameWithoutExtension(newValue);
                    break;
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is IVerbind))
                throw new NotSupportedException();
            var verbind = (IVerbind) fields;
            switch (fieldId)
                {
                    case FIELD_ID.VERBINDER_TYP_LIST:
                        // Type stores the list element's Index while Visugrad stores its Key;
                        // after a type change, FillEinstellungen rebuilds the settings rows so the
                        // optional row matches the new type.
                        verbind.Type = newValue.Index;
                        FillEinstellungen();
                        break;
                    case FIELD_ID.VISUALISIERUNGSGRAD:
                        verbind.Visugrad = newValue.Key;
                        break;
                }
        }

        #endregion
    }
}
