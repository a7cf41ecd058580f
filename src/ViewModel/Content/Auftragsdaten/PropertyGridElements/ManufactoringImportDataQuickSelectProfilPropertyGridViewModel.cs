/*
 * Loads the profiles that match a filter as rows for a quick-select grid and reports the profile
 * behind the row the user picks. The constructor stores the connection and fills the rows
 * immediately. FillPropertyGrid wraps each Profil in a CustomManufacturingProfileItem, keeps the
 * record in NewProfile and skips a record whose Name equals that of the record just before it.
 * Setting SelectedProfilRow passes the stored Profil to subscribers of
 * SelectedCustomProfilNodeChanged. Unlike the material and surface grids, these rows carry no
 * grain text, and the second description holds the profile material.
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
    public class ManufactoringImportDataQuickSelectProfilTranslatePropertyVM : ViewModelBaseTranslate
    {
        public string Name { get { return Translate(1219, "Name"); } }
        public string Description1 { get { return Translate(9359, "Bezeichnung 1"); } }//Bezeichnung 1
        public string Profilmaterial { get { return Translate(18160, "Profilmaterial"); } }//Profilmaterial
    }

    public class ManufactoringImportDataQuickSelectProfilPropertyGridViewModel : ViewModelBaseDisposable
    {
        #region variables
        protected ISQLConnect _sqlConnect;

        private ObservableCollection<WPFFramework.Model.Production.CustomManufacturingProfileItem> _rowCollection;
        private CustomManufacturingProfileItem _selectedProfilRow;
        private bool _enabled = true;

        #endregion

        public event SelectedCustomManufacturingProfilItemNodeHandler SelectedCustomProfilNodeChanged;

        #region constructors
        public ManufactoringImportDataQuickSelectProfilPropertyGridViewModel( ISQLConnect Connect, WhereTemplate[] where)
        {
            _sqlConnect = Connect;

            FillPropertyGrid(where);
        }
        #endregion

        #region properties

        public ObservableCollection<WPFFramework.Model.Production.CustomManufacturingProfileItem> RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }

        /// <summary>
        /// Every non-null assignment raises the event, even for the same row again. A null
        /// assignment only clears the field. Subscribers get the Profil record, not the row
        /// wrapper.
        /// </summary>
        public CustomManufacturingProfileItem SelectedProfilRow
        {
            get { return _selectedProfilRow; }
            set
            {
                _selectedProfilRow = value;

                if (SelectedCustomProfilNodeChanged != null && _selectedProfilRow != null)
                {
                    SelectedCustomProfilNodeChanged.Invoke(_selectedProfilRow.NewProfile);
                }
            }
        }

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
        /// The collection is filled locally and assigned only after the loop succeeds, so an
        /// exception leaves the previous RowCollection in place.
        /// </summary>
        public void FillPropertyGrid(WhereTemplate[] where)
        {
            try
            {
                // Holds the Name of the previous record. Only adjacent duplicates are dropped:
                // names A, A, B, A give rows A, B, A. The first record of each run is kept, so the
                // result depends on the order the query returns.
                string prevwalzprodid = string.Empty;
                ObservableCollection<CustomManufacturingProfileItem> tempCollection = new ObservableCollection<CustomManufacturingProfileItem>();

                var list = new ProfilCollection(_sqlConnect).GetimosDataCollection(where).ToList();

                // An element that is not a Profil fails the foreach cast, and the catch below
                // handles it.
                foreach (Profil item in list)
                {
                    if (prevwalzprodid != ((Profil)item).Name)
                    {
                        prevwalzprodid = ((Profil)item).Name;

                        CustomManufacturingProfileItem newItem = new CustomManufacturingProfileItem();
                        newItem.ProfileName = ((Profil)item).Name;
                        newItem.ProfileThickness = ((Profil)item).Thk.ToString();
                        newItem.ProfileDescription1 = ((Profil)item).Text;
                        newItem.ProfileDescription2 = item.Prfmat;
                        newItem.ProfilProducer = ((Profil)item).Producer;
                        newItem.ProfilBestellnummer = ((Profil)item).OrderId;

                        // Keeping the source record lets the selection event return the Profil
                        // itself, not only its display strings.
                        newItem.NewProfile = item;
                        tempCollection.Add(newItem);
                    }
                }

                RowCollection = tempCollection;
            }
            catch (Exception ex)
            {
                // The exception is logged with its full text and swallowed, so the constructor
                // still completes.
                imosLogging.Log(CoderE.SQL, ex, string.Format("ManufactoringImportDataQuickSelectProfilPropertyGridViewModel->FillPropertyGrid: {0}", ex.ToString()));
            }
        }
        #endregion
    }

}
