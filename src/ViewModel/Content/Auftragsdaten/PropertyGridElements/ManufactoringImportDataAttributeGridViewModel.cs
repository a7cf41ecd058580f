/*
 * Shows, for an import, a list of differences: each row holds a column name, the import value and
 * the database value. ManufactoringImportDataAttributeItem is one row and raises change
 * notifications for each of its values. The grid view model holds these rows in an observable
 * list, which callers rebuild by clearing it and adding rows. Errors during that are logged, not
 * thrown. The translation view model supplies the three column headers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using imos.Data;
using imos.Data.Model;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Auftragsdaten;
using imos.MVVMHelper;
using WPFFramework.ViewModel;
namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public class ManufactoringImportDataAttributeGridViewModel : BasePropertyViewModel
    {
        protected ISQLConnect _sqlConnect;

        public Dictionary<String, SQLFieldDictionaryCompareDiff> _importDiff;
        /// <summary>
        /// Observable, so a bound grid updates on each Clear and Add.
        /// </summary>
        public ObservableCollection<ManufactoringImportDataAttributeItem> ImportDifferenceList { get; set; }
        public ManufactoringImportDataAttributeGridViewModel()
        {
            ServiceLocator.TryResolve(out _sqlConnect);
            ImportDifferenceList = new ObservableCollection<ManufactoringImportDataAttributeItem>();
        }

        /// <summary>
        /// An exception is logged and the list is left as it was.
        /// </summary>
        public void ClearAttributeList()
        {
            try
            {
                ImportDifferenceList.Clear();
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.ELEMENTMANAGER, imos.Base.SeverityE.ERROR, "ManufactoringImportDataAttributeGridViewModel-> ClearAttributeList Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// The arguments become the name, import value and database value, in the same order as the
        /// "Name", "Quelle" and "Ziel" headers. An exception is logged and no row is added.
        /// </summary>
        public void AddToAttributeList(String column1, string column2, string column3)
        {
            try
            {
                var newitem = new ManufactoringImportDataAttributeItem(column1, column2, column3);
                ImportDifferenceList.Add(newitem);
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.ELEMENTMANAGER, imos.Base.SeverityE.ERROR, "ManufactoringImportDataAttributeGridViewModel-> AddToAttributeList Error:" + ex.ToString());
            }
        }
    }

    /// <summary>
    /// Each header is a translated text id with a German fallback text.
    /// </summary>
    public class ManufactoringImportDataAttributeTranslationViewModel : WPFFramework.HelperClassen.ViewModelBaseTranslate
    {
        public ManufactoringImportDataAttributeTranslationViewModel()
            : base()
        {

        }

        public string LabelColum1 { get { return Translate(7739, "Name"); } }
        public string LabelColum2 { get { return Translate(7737, "Quelle"); } }
        public string LabelColum3 { get { return Translate(7738, "Ziel"); } }

    }

    /// <summary>
    /// One difference row. Each setter goes through SetProperty so that a bound grid cell refreshes
    /// when the value changes.
    /// </summary>
    public class ManufactoringImportDataAttributeItem : imos.MVVMHelper.ViewModelBase
    {
        private string _columnname;
        private string _valImport;
        private string _valImos;

        public ManufactoringImportDataAttributeItem(string column, string valImport, string valImos)
        {
            ColumnName = column;
            ValueImport = valImport;
            ValueImos = valImos;
        }

        public string ColumnName
        {
            get { return _columnname; }
            set { SetProperty(ref _columnname, value, () => ColumnName); }
        }

        public string ValueImport
        {
            get { return _valImport; }
            set { SetProperty(ref _valImport, value, () => ValueImport); }
        }

        public string ValueImos
        {
            get { return _valImos; }
            set { SetProperty(ref _valImos, value, () => ValueImos); }
        }
    }
}
