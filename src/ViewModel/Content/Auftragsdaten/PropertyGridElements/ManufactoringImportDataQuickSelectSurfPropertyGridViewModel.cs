/*
 * Loads the surfaces that match a filter as rows for a quick-select grid and reports the surface
 * behind the row the user picks. The constructor stores the connection and calls FillPropertyGrid
 * straight away. FillPropertyGrid turns each Surface into a CustomManufacturingSurfaceItem with
 * display strings and a grain yes/no text, and keeps the record in NewSurface. Setting
 * SelectedSurfaceRow hands that record to subscribers of SelectedCustomSurfaceNodeChanged. The
 * translate class provides the column captions, each from a text number with a German fallback.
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
    public class ManufactoringImportDataQuickSelectSurfTranslatePropertyVM : ViewModelBaseTranslate
    {
        public string Name { get { return Translate(1219, "Name"); } }
        public string Description1 { get { return Translate(9359, "Bezeichnung 1"); } }//Bezeichnung 1
        public string Grain { get { return Translate(5132, "Maserung"); } }
        public string Producer { get { return Translate(10281, "Anbieter"); } }
        public string Ordernumber { get { return Translate(9361, "Bestellnummer"); } }//Bestellnummer
    }

    public class ManufactoringImportDataQuickSelectSurfPropertyGridViewModel : ViewModelBaseDisposable
    {
        #region variables
        protected ISQLConnect _sqlConnect;

        private ObservableCollection<WPFFramework.Model.Production.CustomManufacturingSurfaceItem> _rowCollection;
        private CustomManufacturingSurfaceItem _selectedSurfRow;
        private bool _enabled = true;

        #endregion

        public event SelectedCustomManufacturingSurfaceItemNodeHandler SelectedCustomSurfaceNodeChanged;

        #region constructors
        public ManufactoringImportDataQuickSelectSurfPropertyGridViewModel( ISQLConnect Connect, WhereTemplate[] where)
        {
            _sqlConnect = Connect;

            FillPropertyGrid(where);
        }
        #endregion

        #region properties

        public ObservableCollection<WPFFramework.Model.Production.CustomManufacturingSurfaceItem> RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }

        /// <summary>
        /// Any non-null assignment raises the event, including a repeat of the current row. Null is
        /// stored silently. The handler receives the Surface record held in the row.
        /// </summary>
        public CustomManufacturingSurfaceItem SelectedSurfaceRow
        {
            get { return _selectedSurfRow; }
            set
            {
                _selectedSurfRow = value;

                if (SelectedCustomSurfaceNodeChanged != null && _selectedSurfRow != null)
                {
                    SelectedCustomSurfaceNodeChanged.Invoke(_selectedSurfRow.NewSurface);
                }
            }
        }

        /// <summary>
        /// The flag is only stored. Nothing here reads it or raises a notification when it changes.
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
        /// Rows go into a local collection first and replace RowCollection only when every record
        /// has been converted. On an exception the old collection, or null on the constructor's
        /// call, stays.
        /// </summary>
        public void FillPropertyGrid(WhereTemplate[] where)
        {
            try
            {
                ObservableCollection<CustomManufacturingSurfaceItem> tempCollection = new ObservableCollection<CustomManufacturingSurfaceItem>();
            
                var list = new SurfaceCollection(_sqlConnect).GetimosDataCollection(where).ToList();

                // The foreach casts each element to Surface. An element of another type throws,
                // and the catch handles it.
                foreach (Surface item in list)
                {
                    CustomManufacturingSurfaceItem newItem = new CustomManufacturingSurfaceItem();
                    newItem.SurfaceName = ((Surface)item).Name;
                    newItem.SurfaceThickness = ((Surface)item).Thk.ToString();
                    newItem.SurfaceDescription1 = ((Surface)item).Text;
                    // SurfaceDescription2 and SurfaceBestellnummer are both filled from
                    // Bestellung, so these two columns show the same value.
                    newItem.SurfaceDescription2 = ((Surface)item).Bestellung;
                    newItem.SurfaceProducer = ((Surface)item).Producer;
                    newItem.SurfaceBestellnummer = ((Surface)item).Bestellung;

                    // A Grain of exactly 1 gives yes. A value of 0, 2 or anything else gives no.
                    if (item.Grain == 1)
                    {
                        newItem.SurfaceGrain = Translation.Translate(878, "Ja");
                    }
                    else
                    {
                        newItem.SurfaceGrain = Translation.Translate(879, "Nein");
                    }
                    newItem.NewSurface = item;
                    tempCollection.Add(newItem);
                }

                RowCollection = tempCollection;
             }
            catch (Exception ex)
            {
                // The error is written to the log under the SQL category with the full exception
                // text and is not rethrown.
                imosLogging.Log(CoderE.SQL, ex, string.Format("ManufactoringImportDataQuickSelectSurfPropertyGridViewModel->FillPropertyGrid: {0}", ex.ToString()));
            }
        }
     
        #endregion
    }
}
