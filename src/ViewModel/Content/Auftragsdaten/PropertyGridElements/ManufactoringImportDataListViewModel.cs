/*
 * View models for a grid that compares imported manufacturing data.
 * ManufactoringImportDataListViewModel builds one row per index by pairing the item's WorkingElems
 * with a separately supplied workgroup sequence. Call FillCompareCollection before
 * FillPropertyGrid, or the rows carry no workgroup side. FillPropertyGrid only appends, so call
 * ClearCollection before refilling to avoid duplicate rows.
 * ManufactoringImportDataMerkmalGridViewModel keeps a list of ManufactoringImportDataMerkmalItem
 * rows keyed by number and updates matching rows in place, while the translation view model
 * supplies the four column header texts.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using System.Collections;
using imos.Data;
using imos.MVVMHelper;
using imos.LicenseManager;
using WPFFramework.Model.Production;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public class ManufactoringImportDataListViewModel : BasePropertyGridViewModel
    {
        #region Fields

        /// <summary>
        /// Source of the working items, set once in the constructor; FillPropertyGrid builds no
        /// rows while this or its WorkingElems is null.
        /// </summary>
        private CustomManufacturingWorkgroupItem _workgroupitem;
        /// <summary>
        /// Stored as given and only enumerated in FillPropertyGrid, so a lazy sequence is evaluated
        /// there, once for Count and again for each ElementAt call.
        /// </summary>
        private IEnumerable<imos.Data.Model.Basisdaten.IWorkgroup> _workgroupcol;

        private ObservableCollection<ManufactoringImportDataItemViewModel> _rowCollection;
        private ManufactoringImportDataItemViewModel _rowSelected;
        protected bool _isEnabled = true;

        #endregion

        #region ctor
        public ManufactoringImportDataListViewModel(ISQLConnect sqlConnect, CustomManufacturingWorkgroupItem _item)
        {
            _sqlConnect = sqlConnect;
            _workgroupitem = _item;

            // Created here so FillPropertyGrid can add to it without a null check.
            RowCollection = new ObservableCollection<ManufactoringImportDataItemViewModel>();
        }
        #endregion

        #region Properties
        public ObservableCollection<ManufactoringImportDataItemViewModel> RowCollection
        {
            get
            {
                return _rowCollection;
            }
            set
            {
                // The setter raises no change notification; FillPropertyGrid adds to whatever
                // instance is current at that time.
                _rowCollection = value;
            }
        }

        public ManufactoringImportDataItemViewModel RowSelected
        {
            get
            {
                return _rowSelected;
            }
            set
            {
                _rowSelected = value;
            }
        }

        public void ClearCollection()
        {
            // The setter accepts null, so this check keeps ClearCollection from throwing in that
            // case.
            if (RowCollection != null)
                RowCollection.Clear();
        }

        public void FillCompareCollection(IEnumerable<imos.Data.Model.Basisdaten.IWorkgroup> _col)
        {
            _workgroupcol = _col;
        }

        #endregion

        #region Functions
        public virtual bool Enabled
        {
            get { return _isEnabled; }
            set { SetProperty(ref _isEnabled, value, () => Enabled); }
        }


        #endregion

        #region Override Functions
        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        /// <summary>
        /// Row count is the longer of the two sequences, and the shorter side is padded with null.
        /// For example, 3 working items and 5 workgroups give 5 rows: rows 0–2 pair both, and rows
        /// 3–4 have a null working item. With no compare collection, every row's workgroup is null.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            if (_workgroupitem != null && _workgroupitem.WorkingElems != null)
            {
                int maximum = _workgroupitem.WorkingElems.Count();
                int count = _workgroupitem.WorkingElems.Count(); 
                int lengthCompareCol = 0;
                // Without FillCompareCollection, lengthCompareCol stays 0, so the i <
                // lengthCompareCol test below never passes.
                if(_workgroupcol != null)
                {
                    lengthCompareCol = _workgroupcol.Count();
                    if(lengthCompareCol > maximum)
                    {
                        maximum = lengthCompareCol;
                    }
                }

                for (int i = 0; i < maximum; i++)
                {
                    CustomManufacturingWorkingItem workitem = null;
                    imos.Data.Model.Basisdaten.IWorkgroup workitem2 = null;
                    if (i < count)
                    {
                        // Index access into WorkingElems; i < count keeps i inside its range.
                        workitem = _workgroupitem.WorkingElems[i];
                    }
                    if (i < lengthCompareCol)
                    {
                        // ElementAt walks the sequence from the start for each call, so the cost
                        // grows with the square of the length for non-indexed sequences.
                        workitem2 = _workgroupcol.ElementAt(i);
                    }

                    ManufactoringImportDataItemViewModel _viewmodel = new ManufactoringImportDataItemViewModel(workitem, workitem2);
                    _rowCollection.Add(_viewmodel);
                }
            }
        }

        #endregion


    }

    public class ManufactoringImportDataMerkmalGridViewModel : WPFFramework.ViewModel.BasePropertyViewModel
    {
        protected imos.Data.ISQLConnect _sqlConnect;
        public Dictionary<string, imos.Data.Model.SQLFieldDictionaryCompareDiff> _importDiff;
        public ObservableCollection<ManufactoringImportDataMerkmalItem> ImportDifferenceList { get; set; }

        public ManufactoringImportDataMerkmalGridViewModel()
        {
            // If no ISQLConnect is registered, the field is left without a connection.
            imos.MVVMHelper.ServiceLocator.TryResolve<ISQLConnect>(out _sqlConnect);
            ImportDifferenceList = new ObservableCollection<ManufactoringImportDataMerkmalItem>();
        }

        /// <summary>
        /// Errors are logged as critical instead of propagated, so callers never see an exception
        /// from clearing.
        /// </summary>
        public void ClearAttributeList()
        {
            try
            {
                ImportDifferenceList.Clear();

            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.Gui, imos.Base.SeverityE.Critical, "ManufactoringImportDataMerkmalGridViewModel-> ClearAttributeList Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Upserts a row by iNr using a linear scan. Only non-empty arguments overwrite an existing
        /// row, so null or "" keeps the old value. For example, row 4 holding (A,B,C,D) and a call
        /// with (4, "", "X", null, "") becomes (A,X,C,D). A new row takes all four arguments as
        /// given, nulls included.
        /// </summary>
        public void AddToMerkmalList(int iNr, string column1, string column2, string column3, string column4)
        {
            try 
            { 
                bool savetolist = false;

                foreach (ManufactoringImportDataMerkmalItem item in ImportDifferenceList)
                {
                    if (item.CurrentNr == iNr)
                    {
                        savetolist = true;
                        if (!string.IsNullOrEmpty(column1))
                        {
                            item.ColumnName = column1;
                        }
                        if (!string.IsNullOrEmpty(column2))
                        {
                            item.ValueImport = column2;
                        }
                        if (!string.IsNullOrEmpty(column3))
                        {
                            item.MerkmalImos = column3;
                        }
                        if (!string.IsNullOrEmpty(column4))
                        {
                            item.MerkmalValue = column4;
                        }
                        // Only the first row with this number is updated.
                        break;
                    }
                }

                if (!savetolist)
                {
                    // Arguments keep their order: column1 to column4 map to ColumnName,
                    // ValueImport, MerkmalImos and MerkmalValue.
                    ManufactoringImportDataMerkmalItem _item = new ManufactoringImportDataMerkmalItem(iNr, column1, column2, column3, column4);
                    ImportDifferenceList.Add(_item);
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.Gui, imos.Base.SeverityE.Critical, "ManufactoringImportDataMerkmalGridViewModel-> AddToMerkmalList Error:" + ex.ToString());

            }
        }

    }



    public class ManufactoringImportDataMerkmalTranslationViewModel : WPFFramework.HelperClassen.ViewModelBaseTranslate
    {

        #region Properties
        /// <summary>
        /// Column 1 and column 3 request the same text number and string, so both headers show the
        /// same label.
        /// </summary>
        public string LabelColum1
        {
            get { return Translate(4134, "Merkmal"); }
        }

        public string LabelColum2
        {
            get { return Translate(7737, "Quelle"); }
        }

        public string LabelColum3
        {
            get { return Translate(4134, "Merkmal"); }
        }

        public string LabelColum4
        {
            get { return Translate(7738, "Ziel"); }
        }

        #endregion
    }

    public class ManufactoringImportDataMerkmalItem : ViewModelBase
    {
        #region Construction

        /// <summary>
        /// Parameters map in order to CurrentNr, ColumnName, ValueImport, MerkmalImos and
        /// MerkmalValue.
        /// </summary>
        public ManufactoringImportDataMerkmalItem(int iCurrentNr, string merkmalimport, string valImport, string merkmalimos, string valImos)
        {
            CurrentNr = iCurrentNr;
            ColumnName = merkmalimport;
            ValueImport = valImport;
            MerkmalImos = merkmalimos;
            MerkmalValue = valImos;
        }

        #endregion

        #region Properties
        private int _currentNr;
        /// <summary>
        /// The key that AddToMerkmalList matches against; each setter below goes through
        /// SetProperty with a property expression, so bound grid cells can refresh when
        /// AddToMerkmalList changes a row.
        /// </summary>
        public int CurrentNr
        {
            get { return _currentNr; }
            set { SetProperty(ref _currentNr, value, () => CurrentNr); }
        }

        private string _columnname;
        public string ColumnName
        {
            get { return _columnname; }
            set { SetProperty(ref _columnname, value, () => ColumnName); }
        }

        private string _valImport;
        public string ValueImport
        {
            get { return _valImport; }
            set { SetProperty(ref _valImport, value, () => ValueImport); }
        }

        private string _merkmalImos;
        public string MerkmalImos
        {
            get { return _merkmalImos; }
            set { SetProperty(ref _merkmalImos, value, () => MerkmalImos); }
        }

        private string _merkmalvalue;
        public string MerkmalValue
        {
            get { return _merkmalvalue; }
            set { SetProperty(ref _merkmalvalue, value, () => MerkmalValue); }
        }
        #endregion
    }


}
