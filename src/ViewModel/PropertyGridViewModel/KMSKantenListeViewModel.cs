/*
 * Builds and manages the edge rows of a property grid for one part's edge data. FillGrid reads the
 * stored edge profiles and edge connections for the part name, creates one KMSKanteViewModel per
 * edge and relays each edge's events through this class's own events. Edge selection goes out to
 * the interactive drawing control as InteractiveControlProperty keys, and ModifiziereKante parses
 * such keys coming back. Save, SaveAs and UpdateKmsKanten write the profiles back and rely on
 * FillGrid having set KantenListe and _kmsData first. Deinitialize unhooks and disposes the edge
 * view models and drops the cached profile list.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class KMSKantenListeViewModel : GroupWithUserControlPropertyViewModel, IGridExpandedStateRows
    {
        private ISQLConnect _sqlConnect;
        /// <summary>
        /// Part last passed to FillGrid; Save uses its Name, and UpdateKmsKanten copies the edge
        /// profiles into it.
        /// </summary>
        private IKmsDataModel _kmsData;
        private KMSKanteViewModel _selectedKante;
        private ObservableCollection<KMSKanteViewModel> _kantenListe;
        /// <summary>
        /// Cached stored profiles of the part named in _profListeName; Deinitialize sets it to
        /// null, which forces a fresh read on the next FillGrid.
        /// </summary>
        private ObservableCollection<IKmsProf> _profListe;
        private string _profListeName;

        public FavoriteComboBoxPropertyViewModel GrundformControl { get; set; }

        public event EventHandler OnFavoriteClick;
        public event ChangeInteractiveControlEvent OnChangeInteractiveControl;

        public KMSKanteViewModel SelectedKante
        {
            get { return _selectedKante; }
            set
            {
                // The drawing is notified only when SetProperty reports a change and a listener
                // exists; setting null changes the selection without sending anything.
                if (SetProperty(ref _selectedKante, value, () => SelectedKante) && OnChangeInteractiveControl != null)
                {
                    if (value != null)
                    {
                        // Edge numbers are 1-based, so selecting the first edge sends Value "1"
                        // under this key.
                        InteractiveControlProperty property = new InteractiveControlProperty { Key = "DRAWING.SELECTED_EDGE", Value = value.Number.ToString() };
                        OnChangeInteractiveControl(new InteractiveControlProperty[] { property });
                    }
                }
            }
        }

        public ObservableCollection<KMSKanteViewModel> KantenListe
        {
            get { return _kantenListe; }
            set
            {
                // Assigning raises no change notification; FillGrid raises it explicitly after
                // setting the new list.
                _kantenListe = value;
            }
        }
        
        public KMSKantenListeViewModel(ISQLConnect sqlConnect)
        {
            _sqlConnect = sqlConnect;
        }

        /// <summary>
        /// Unhooks and disposes every edge before dropping the list, so discarded edges no longer
        /// forward events to this instance; afterwards KantenListe is null.
        /// </summary>
        private void KantenListeClear()
        {
            if (KantenListe != null)
            {
                foreach(KMSKanteViewModel item in KantenListe)
                {
                    // Eventhandling lösen
                    item.OnFavoritClick -= kante_OnFavoritClick;
                    item.OnChangeInteractiveControl -= kante_OnChangeInteractiveControl;
                    // Variablen löschen
                    item.Dispose();
                }
                KantenListe.Clear();
                KantenListe = null;
            }
        }

        /// <summary>
        /// Kopiert ein vorhandenes IKmsProf und gibt eine Kopie zurück
        /// </summary>
        /// <param name="prof"></param>
        /// <returns></returns>
        private IKmsProf CopyFromKmsProf(IKmsProf prof)
        {
            // The copy is bound to this view model's connection rather than the source's, and only
            // the fields listed below are transferred.
            KmsProf kmsProf = new KmsProf(_sqlConnect);
            kmsProf.ReadEmptyFields();
            kmsProf.KMSName = prof.KMSName;
            kmsProf.IndexID = prof.IndexID;
            kmsProf.ContID = prof.ContID;
            kmsProf.Profile = prof.Profile;
            kmsProf.TrimSurf = prof.TrimSurf;
            kmsProf.TrimNext = prof.TrimNext;
            kmsProf.Worksequ = prof.Worksequ;
            kmsProf.Contour = prof.Contour;
            kmsProf.Catalog_Id = prof.Catalog_Id;
            kmsProf.Workplan_Id = prof.Workplan_Id;
            kmsProf.InOrder = prof.InOrder;
            kmsProf.ConnectID = prof.ConnectID;
            kmsProf.ConnectTur = prof.ConnectTur;
            kmsProf.Source = prof.Source;
            kmsProf.Producer = prof.Producer;
            kmsProf.Sys = prof.Sys;
            kmsProf.MVKPrinzip = prof.MVKPrinzip;
            kmsProf.MVKUebergang = prof.MVKUebergang;
            kmsProf.KMSPrfColor = prof.KMSPrfColor;
            kmsProf.Infoname = prof.Infoname;
            kmsProf.MVKWorkgroupInh = prof.MVKWorkgroupInh;
            return kmsProf;
        }

        /// <summary>
        /// An unknown number sets SelectedKante to null, which clears the selection without
        /// notifying the drawing.
        /// </summary>
        public void SelectKante(int number)
        {
            SelectedKante = FindKante(number);
        }

        /// <summary>
        /// Linear search by the 1-based edge number that returns null when nothing matches; the
        /// foreach throws if KantenListe is null, as before FillGrid or after Deinitialize.
        /// </summary>
        private KMSKanteViewModel FindKante(int number)
        {
            KMSKanteViewModel found = null;
            foreach (KMSKanteViewModel item in KantenListe)
            {
                if (item.Number == number)
                {
                    found = item;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Übergibt die KMSKanten an den KMSData (Sollte der NUR beim Speichern aufgerufen werden)
        /// </summary>
        public int UpdateKmsKanten()
        {
            // Only profile indexes 0 to 3 are written, and bit 1 << i holds CopyTo's result for
            // index i. For example, true for indexes 0 and 2 gives Data 5; an index with no
            // matching profile keeps its bit at 0.
            BitVector32 bitMask = new BitVector32();
            for (int i = 0; i < 4; i++)
            {
                KMSKanteViewModel found = KantenListe.FirstOrDefault(item => item.KmsProf != null && item.KmsProf.IndexID == i);
                if(found != null)
                {
                    bitMask[1 << i] = found.KmsProf.CopyTo(_kmsData, i);
                }
            }
            return bitMask.Data;
        }

        /// <summary>
        /// Each edge saves under the current part name, and its profile is written by Delete
        /// followed by Insert rather than by an update. Both DataChanged and IsChanged are reset
        /// afterwards.
        /// </summary>
        public void Save()
        {
            foreach(KMSKanteViewModel item in KantenListe)
            {
                item.Save(_kmsData.Name);
                item.ResetDataChanged();
                if(item.KmsProf != null)
                {
                    item.KmsProf.Delete();
                    item.KmsProf.Insert();
                }
            }
            DataChanged = false;
            IsChanged = false;
        }

        /// <summary>
        /// Profiles are renamed in place to newName and only inserted, with nothing under the old
        /// name deleted here. Unlike Save, this resets DataChanged but not IsChanged.
        /// </summary>
        public void SaveAs(string newName)
        {
            foreach (KMSKanteViewModel item in KantenListe)
            {
                item.SaveAs(newName);
                item.ResetDataChanged();
                if (item.KmsProf != null)
                {
                    item.KmsProf.KMSName = newName;
                    item.KmsProf.Insert();
                }
            }
            DataChanged = false;
        }

        /// <summary>
        /// Deletes all stored profiles for itemName, but only after FillGrid has set _kmsData; the
        /// static overload below does the same without that check.
        /// </summary>
        public void Delete(string itemName)
        {
            if (_kmsData != null)
            {
                KmsProfCollection col = new KmsProfCollection(_sqlConnect, itemName);
                col.DeleteAll();
            }
        }

        public static void Delete(ISQLConnect sqlConnect, string itemName)
        {
            new KmsProfCollection(sqlConnect, itemName).DeleteAll();
        }

        /// <summary>
        /// Handles keys of the form EDGE[n].TRIMNEXT or EDGE[n].TRIMSURF, where n is the 1-based
        /// edge number. For example, key "EDGE[3].TRIMNEXT" with value "2" reduces to "3", finds
        /// edge 3 and calls SetKantenUebergang(2). Numbers that don't parse and unknown edges are
        /// ignored.
        /// </summary>
        public void ModifiziereKante(InteractiveControlProperty property)
        {
            string data = property.Key;
            // Stripping "EDGE[" leaves "n].SUFFIX". After the TRIMNEXT branch strips its suffix,
            // data is only the number, so the TRIMSURF check below can't match as well.
            data = data.Replace("EDGE[", "");
            if(data.IndexOf("].TRIMNEXT") > -1)
            {
                data = data.Replace("].TRIMNEXT", "");
                int number = -1;
                if (TryParseInvariantCulture(data, out number))
                {
                    KMSKanteViewModel found = FindKante(number);
                    if (found != null)
                    {
                        int ind = -1;
                        if (TryParseInvariantCulture(property.Value.ToString(), out ind))
                        {
                            found.SetKantenUebergang(ind);
                        }
                    }
                }
            }
            if(data.IndexOf("].TRIMSURF") > -1)
            {
                data = data.Replace("].TRIMSURF", "");
                int number = -1;
                if (TryParseInvariantCulture(data, out number))
                {
                    KMSKanteViewModel found = FindKante(number);
                    if (found != null)
                    {
                        int ind = -1;
                        if (TryParseInvariantCulture(property.Value.ToString(), out ind))
                        {
                            found.SetSelectedKanteUndBelag(ind);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True as soon as any edge reports DataChanged; KantenListe is iterated without a null
        /// check, so FillGrid must have run first.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = false;
            foreach(KMSKanteViewModel item in KantenListe)
            {
                if(item.DataChanged == true)
                {
                    dataChanged = true;
                    break;
                }
            }
            return dataChanged;
        }

        /// <summary>
        /// Releases the edges and the cached profile list before the base teardown, so a later
        /// FillGrid reads the profiles again.
        /// </summary>
        protected override void Deinitialize()
        {
            KantenListeClear();
            if(_profListe != null)
            {
                _profListe.Clear();
                _profListe = null;
            }
            base.Deinitialize();
        }

        /// <summary>
        /// A null kmsData leaves everything unchanged. For each index i from 0 to kantenAnzahl - 1,
        /// the stored profile with IndexID i is used. A missing profile for i below 4 is built from
        /// the part's own data, and from index 4 on it is copied from the previous edge's profile
        /// with IndexID and ContID set to i.
        /// </summary>
        public void FillGrid(IKmsDataModel kmsData, int kantenAnzahl)
        {
            if(kmsData != null)
            {
                KantenListeClear();
                _kmsData = kmsData;
                // The profile list is read once and reused across refills of the same part; it is
                // read again when the part name changes.
                if(_profListe == null || _profListeName != kmsData.Name)
                {
                    KmsProfCollection col = new KmsProfCollection(_sqlConnect, kmsData.Name);
                    _profListe = col.GetimosDataCollection();
                    _profListeName = kmsData.Name;
                }
                KmsConnectionsCollection colConnections = new KmsConnectionsCollection(_sqlConnect, kmsData.Name, -1);
                ObservableCollection<IKmsConnections> connections = colConnections.GetimosDataCollectionForKMS_Kanten();
                IKmsProf vorgaengerProfil = null;
                ObservableCollection<KMSKanteViewModel> kantenListe = new ObservableCollection<KMSKanteViewModel>();
                for (int i = 0; i < kantenAnzahl; i++)
                {
                    // Erstelle KmsProfil für die Kante
                    IKmsProf currProfil = _profListe.FirstOrDefault(item => item.IndexID == i);
                    if(currProfil == null)
                    {
                        if (i < 4)
                        {
                            currProfil = new KmsProf(_sqlConnect);
                            currProfil.CopyFrom(kmsData, i);
                        }
                        else if (vorgaengerProfil != null)
                        {
                            currProfil = new KmsProf(_sqlConnect);
                            currProfil.CopyFrom(vorgaengerProfil);
                            currProfil.IndexID = i;
                            currProfil.ContID = i;
                        }
                        
                        // Only newly created profiles get MVKWorkgroupInh set to 1; stored
                        // profiles keep their value.
                        currProfil.MVKWorkgroupInh = 1;
                    }
                    // Erstelle alle Connections für die Kante
                    ObservableCollection<IKmsConnections> list = currProfil != null ? new ObservableCollection<IKmsConnections>(connections.Where(p => p.IndexID == currProfil.ContID)) : new ObservableCollection<IKmsConnections>();
                    // Erstelle daraus eine KMS_KanteViewModel
                    KMSKanteViewModel currViewModel = new KMSKanteViewModel(currProfil, list);
                    currViewModel.OnFavoritClick += kante_OnFavoritClick;
                    currViewModel.OnChangeInteractiveControl += kante_OnChangeInteractiveControl;
                    // Edge index 0 becomes Number 1, the value that FindKante, SelectKante and the
                    // EDGE[n] keys use.
                    currViewModel.Number = i + 1;
                    currViewModel.SetUniqueId(currViewModel.Number, currProfil);
                    kantenListe.Add(currViewModel);
                    // Setze das ProfilKMS für die nächste Kante
                    if (currProfil != null)
                    {
                        vorgaengerProfil = currProfil;
                    }
                }
                // The list is fully built before it is assigned, so the grid refreshes once on
                // this single notification.
                KantenListe = kantenListe;
                OnPropertyChanged(() => KantenListe);
            }
            
        }

        /// <summary>
        /// Relays an edge's interactive-control changes to this list's listeners; nothing happens
        /// without a subscriber.
        /// </summary>
        private void kante_OnChangeInteractiveControl(params InteractiveControlProperty[] changeParams)
        {
            if (OnChangeInteractiveControl != null)
            {
                OnChangeInteractiveControl(changeParams);
            }
        }

        /// <summary>
        /// Relays an edge's favorite click with the edge as sender, so listeners can tell which
        /// edge was clicked.
        /// </summary>
        private void kante_OnFavoritClick(object sender, EventArgs e)
        {
            if (OnFavoriteClick != null)
            {
                OnFavoriteClick(sender, e);
            }
        }

        #region ListProperties

        /// <summary>
        /// Once filled, the edges themselves serve as the grid rows; before that, the base
        /// implementation supplies them.
        /// </summary>
        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            if (KantenListe != null)
            {
                return KantenListe;
            }
            return base.ListProperties();
        }

        #endregion

        #region ItemsExpandingStateRows

        /// <summary>
        /// Returns a new list of the edges, so toggling works on a snapshot; a null KantenListe
        /// makes ToList throw rather than return null.
        /// </summary>
        public List<GridRowItemViewModel> GetTableRowItems()
        {
            return KantenListe.ToList<GridRowItemViewModel>();
        }

        /// <summary>
        /// Always reports rows, even before FillGrid has run.
        /// </summary>
        public override bool ExistsRowItems()
        {
            return true;
        }

        public void ToggleExpandingStateRows()
        {
            List<GridRowItemViewModel> tableRowItems = GetTableRowItems();
            if (tableRowItems != null)
            {
                ElementManagerControl.HelperClassen.ToggleExpandingRowItemsHelper.ToggleExpandinRowsState(tableRowItems);
            }
        }

        #endregion

        #region ICopyPasteFunctionality

        /// <summary>
        /// Copy values are keyed by the row ids that FillGrid sets through SetUniqueId, so pasting
        /// matches values to edges by id.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(KantenListe);
        }

        public override void SetCopyPasteValue(object value)
        {
            // The lambda reads KantenListe at paste time, and a value that isn't a
            // Dictionary<string, object> is passed on as null by the as cast.
            CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(value as Dictionary<string, object>, () => KantenListe);
        }

        #endregion
    }
}
