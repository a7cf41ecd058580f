/*
 * Loads the materials that match a filter as rows for a quick-select grid and reports the material
 * behind the row the user picks. The constructor stores the connection and calls FillPropertyGrid
 * at once, so rows exist as soon as the object does. FillPropertyGrid reads Material records,
 * wraps each in a CustomManufacturingMaterialItem with display strings and keeps the record itself
 * in NewMaterial. Setting SelectedMaterialRow passes that stored record to subscribers of
 * SelectedCustomMaterialNodeChanged. The translate class supplies the column captions, each from a
 * text number with a German fallback.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using imos.Base;
using imos.Data;
using ElementManagerControl.ViewModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using imos.MVVMHelper;
using imos.Data.Model.Basisdaten;
using WPFFramework.Model.Production;
#region imosEventsPubNamespace
#endregion

#region imosAlias


#endregion

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public class ManufactoringImportDataQuickSelectMatTranslatePropertyVM : ViewModelBaseTranslate
    {
        public string Name { get { return Translate(1219, "Name"); } }
        public string Description1 { get { return Translate(9359, "Bezeichnung 1"); } }//Bezeichnung 1
        public string Grain { get { return Translate(5132, "Maserung"); } }
        public string Producer { get { return Translate(10281, "Anbieter"); } }
        public string Ordernumber { get { return Translate(9361, "Bestellnummer"); } }//Bestellnummer


    }

    public class ManufactoringImportDataQuickSelectMatPropertyGridViewModel : ViewModelBaseDisposable
    {
        #region variables
        protected ISQLConnect _sqlConnect;

        private ObservableCollection<WPFFramework.Model.Production.CustomManufacturingMaterialItem> _rowCollection;
        private CustomManufacturingMaterialItem _selectedMatRow;
        private bool _enabled = true;

        #endregion

        public event SelectedCustomManufacturingMaterialItemNodeHandler SelectedCustomMaterialNodeChanged;

        #region constructors
        public ManufactoringImportDataQuickSelectMatPropertyGridViewModel( ISQLConnect Connect, WhereTemplate[] where)
        {
            _sqlConnect = Connect;

            FillPropertyGrid(where);
        }
        #endregion

        #region properties

        public ObservableCollection<WPFFramework.Model.Production.CustomManufacturingMaterialItem> RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }

        /// <summary>
        /// Every non-null assignment raises the event, even when the same row is set again.
        /// Assigning null clears the selection without notifying anyone. Subscribers receive the
        /// Material record, not the row wrapper.
        /// </summary>
        public CustomManufacturingMaterialItem SelectedMaterialRow
        {
            get { return _selectedMatRow; }
            set
            {
                _selectedMatRow = value;

                if (SelectedCustomMaterialNodeChanged != null && _selectedMatRow != null)
                {
                    SelectedCustomMaterialNodeChanged.Invoke(_selectedMatRow.NewMaterial);
                }
            }
        }

        /// <summary>
        /// Only stores the flag. Nothing in this class reads it, and the setter raises no change
        /// notification.
        /// </summary>
        public bool Enabled
        {
            get { return this._enabled; }
            set
            {
                this._enabled = value;
            }
        }
        #endregion
        #region methods
        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Rows are built in a local collection and swapped in only at the end. A failure part-way
        /// through therefore leaves RowCollection as it was (null on the constructor's call)
        /// instead of half-filled.
        /// </summary>
        public void FillPropertyGrid(WhereTemplate[] where)
        {
            try
            {
                ObservableCollection<CustomManufacturingMaterialItem> tempCollection = new ObservableCollection<CustomManufacturingMaterialItem>();

                var list = new MaterialCollection(_sqlConnect).GetimosDataCollection(where).ToList();

                // The foreach casts each element to Material. An element of another type throws
                // here, and the catch below handles it.
                foreach (Material item in list)
                {
                    CustomManufacturingMaterialItem newItem = new CustomManufacturingMaterialItem();
                    newItem.MaterialName = ((Material)item).Name;
                    newItem.MaterialThickness = ((Material)item).Thk.ToString();
                    newItem.MaterialDescription1 = ((Material)item).Text;
                    newItem.MaterialDescription2 = ((Material)item).OrderId;
                    newItem.MaterialProducer = ((Material)item).Producer;
                    newItem.MaterialBestellnummer = ((Material)item).Bestellung;

                    // Only a Grain of exactly 1 shows as yes. A value of 0 or any other value, for
                    // example 2, shows as no.
                    if (item.Grain == 1)
                    {
                        newItem.MaterialGrain = Translation.Translate(878, "Ja");
                    }
                    else
                    {
                        newItem.MaterialGrain = Translation.Translate(879, "Nein");
                    }
                    newItem.NewMaterial = item;
                    tempCollection.Add(newItem);
                }

                RowCollection = tempCollection;
            }
            catch (Exception ex)
            {
                // The error is logged under the SQL category with the full exception text and is
                // not rethrown. Callers see no failure other than an unchanged RowCollection.
                imosLogging.Log(CoderE.SQL, ex, string.Format("ManufactoringImportDataQuickSelectMatPropertyGridViewModel->FillPropertyGrid: {0}",ex.ToString()));
            }
        }
        #endregion
    }
}
