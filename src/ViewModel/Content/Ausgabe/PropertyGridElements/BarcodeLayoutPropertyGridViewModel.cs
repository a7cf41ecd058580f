/*
 * Loads every BarcodeLayouts record stored under one name into an observable collection of row
 * view models and keeps that collection consistent as rows come and go. Once the collection is
 * assigned, each add or remove raises CollectionChanged, whose handler disposes departing rows,
 * marks the grid changed and renumbers all rows through Clean. CreateNew, Duplicate, Remove and
 * copy/paste change the collection only through its own add and remove methods, so they rely on
 * that handler for numbering. SaveAsData renumbers the rows and then saves each one under a given
 * name, keeping DataChanged set if any row fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System.Collections.ObjectModel;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    /// <summary>
    /// Column captions for the barcode layout grid; each property asks Translate for a key with a
    /// German fallback text.
    /// </summary>
    public class BarcodeLayoutsTranslatePropertyGridViewModel : WPFFramework.HelperClassen.ViewModelBaseTranslate
    {
        public string LNum { get { return Translate(25043, "Nr."); } }

        public string Comment { get { return Translate(25045, "Beschreibung"); } }

        public string BarcodeType { get { return Translate(24226, "Barcodetype"); } }

        public string ObjectLevel { get { return Translate(25048, "Objektlevel"); } }
    }

    public class BarcodeLayoutPropertyGridViewModel : GridRowItemViewModel
    {
        /// <summary>
        /// Plain flag with no change notification; the owning group sets it from its SetEnabled.
        /// </summary>
        private bool _enabled = true;

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        private ObservableCollection<BarcodeLayoutsItemViewModel> _rowCollection;

        public ObservableCollection<BarcodeLayoutsItemViewModel> RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }

        public IList<GridRowItemViewModel> ListProperties()
        {
            // Returns a new list, so callers that change it leave RowCollection untouched.
            return new List<GridRowItemViewModel>(RowCollection);
        }

        public BarcodeLayoutPropertyGridViewModel(string name)
        {
            Name = name;
            // FillPropertyGrid assigns RowCollection only on success; on an exception it logs and
            // leaves the field null, hence the check before subscribing.
            FillPropertyGrid(name);

            if (_rowCollection != null)
            {
                // Subscribing after the collection is fully built means the initial load neither
                // sets DataChanged nor triggers renumbering.
                _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
            }
        }


        protected override void Deinitialize()
        {
            base.Deinitialize();
            // If loading failed, _rowCollection is null here and there is nothing to release.
            if (_rowCollection == null)
            {
                return;
            }
            _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;
            // Disposes the rows still present; rows removed earlier were already disposed by the
            // change handler.
            foreach (var barcodeLayoutsItemViewModel in RowCollection)
            {
                barcodeLayoutsItemViewModel.Dispose();
            }
        }

        /// <summary>
        /// Aktualisiert die Nummerierung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Clean();
        }


        /// <summary>
        ///  Fügt der PropertyGrid eine neue Zeile hinzu
        /// </summary>
        public BarcodeLayoutsItemViewModel CreateNew()
        {

            // Stays null if building or adding the row throws, so callers get null instead of an
            // exception.
            BarcodeLayoutsItemViewModel barcodeLayoutsItemViewModel = null;
            // The final Add raises CollectionChanged, which sets DataChanged and renumbers, so
            // with three existing rows the new one gets LNum 4.
            try
            {
                // erstellung eines barcodeLayouts
                BarcodeLayouts barcodeLayouts = new BarcodeLayouts(_sqlConnect);
                // setze defaultwerte für barcodeLayouts
                barcodeLayouts.ReadEmptyFields();

                // setze name auf den ausgewählten junk
                barcodeLayouts.Name = this.Name;

                // kreiert ein Viewmodel
                barcodeLayoutsItemViewModel = new BarcodeLayoutsItemViewModel(this, barcodeLayouts);
                // expande das PropertyGrid
                barcodeLayoutsItemViewModel.IsExpanded = true;

                // fügt es dem PropertyGrid-RowCollection hinzu
                this.RowCollection.Add(barcodeLayoutsItemViewModel);
                
            }
            catch (Exception ex)
            {

                imosLogging.Log(CoderE.Error, ex, string.Format("BarcodeLayoutPropertyGridViewModel->CreateNew: ", ex.ToString()));
            }
            return barcodeLayoutsItemViewModel;
        }

        /// <summary>
        ///  Klont die übergebene Barcodeviewmodel und fügt die geklonte dem PropertyGrid hinzu
        /// </summary>
        /// <param name="child"></param>
        public void Duplicate(BarcodeLayoutsItemViewModel child)
        {
            try
            {
                // The source's values are read first and then applied to a freshly appended row,
                // which therefore ends up last with the next number.
                var copyPasteValue = child.GetCopyPasteValue();
                var barcodeLayoutsModelViewModel = CreateNew();
                barcodeLayoutsModelViewModel.SetCopyPasteValue(copyPasteValue);
            }
            catch (Exception ex)
            {

                imosLogging.Log(CoderE.Error, ex, string.Format("BarcodeLayoutPropertyGridViewModel->Duplicate: ", ex.ToString()));
            }
        }

        /// <summary>
        /// Löscht das übergebende Child aus dem PropertyGrid mittels RowCollection.Remove()
        /// </summary>
        /// <param name="child"></param>
        public void Remove(BarcodeLayoutsItemViewModel child)
        {
            try
            {
                // Removal fires the change handler, which disposes the row and renumbers the rest:
                // removing row 2 of 3 turns the former row 3 into row 2.
                this._rowCollection.Remove(child);
            }
            catch (Exception ex)
            {

                imosLogging.Log(CoderE.Error, ex, string.Format("BarcodeLayoutPropertyGridViewModel->Remove: ", ex.ToString()));
            }
        }

        //  Setzt die laufende Nummer für jeden Eintrag im PropertyGrid
        //  Ruft Clean()-Funktion für jeden VieWModel
        private void Clean()
        {
            try
            {
                // Numbers follow collection order starting at 1, and each row then gets its own
                // Clean call.
                int num = 1;
                foreach (var rowItem in RowCollection)
                {
                    rowItem.LNum = num++;
                    rowItem.Clean();
                }
            }
            catch (Exception ex)
            {

                imosLogging.Log(CoderE.Error, ex, string.Format("BarcodeLayoutPropertyGridViewModel->Clean: ", ex.ToString()));
            }
        }

        /// <summary>
        /// Notifiziert die Clean Funktion, falls in PropertyGrid ein Item geremved oder hinzugefügt wird. Änderungsflag wird ebenfalls gesetzt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _rowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                // Rows leaving the collection are disposed here, so Remove and SetCopyPasteValue
                // need not dispose them.
                if (e.OldItems != null)
                {
                    foreach (object item in e.OldItems)
                    {
                        (item as GridRowItemViewModel).Dispose();
                    }
                }
                // Any add or remove marks the grid changed, even when no row's own data changed.
                DataChanged = true;
                Clean();
            }
            catch (Exception ex)
            {

                imosLogging.Log(CoderE.Error, ex, string.Format("BarcodeLayoutPropertyGridViewModel->_rowCollection_CollectionChanged: ", ex.ToString()));
            }
        }

        /// <summary>
        /// Füllt das PropertyGrid mit den BarcodeLayout-Daten
        /// </summary>
        /// <param name="name">Barcode-Name</param>
        public override void FillPropertyGrid(string name)
        {
            try
            {
                var observableCollection = new ObservableCollection<BarcodeLayoutsItemViewModel>();
                // Fetches all records stored under the given name; each becomes one row view
                // model.
                var barcodeLayoutCollection = new BarcodeLayoutsCollection(_sqlConnect).GetimosDataCollectionByName(name);

                // für jedes item in barcodeLayout
                foreach (IBarcodeLayouts barcodeLayouts in barcodeLayoutCollection)
                {
                    // viewmodel wird fürs item erstellt
                    BarcodeLayoutsItemViewModel barcodeLayoutsItemViewModel = new BarcodeLayoutsItemViewModel(this, barcodeLayouts);

                    // und der observablen collection beigefügt
                    observableCollection.Add(barcodeLayoutsItemViewModel);
                }
                // das PropertygridCollection ist nun mit den Daten gefüllt
                RowCollection = observableCollection;
            }
            catch (Exception ex)
            {

                imosLogging.Log(CoderE.Error, ex, string.Format("BarcodeLayoutPropertyGridViewModel->FillPropertyGrid: ", ex.ToString()));
            }
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // No single main record exists here; the data lives in the individual rows.
            return null;
        }

        protected override bool GetDataChanged()
        {
            // Becomes true at the first changed row and stops there; an empty collection yields
            // false, and an exception is logged and also yields false.
            bool retval = false;

            try
            {
                // Überprüft ob sich im Barcode etwas geändert hat oder nicht
                foreach (BarcodeLayoutsItemViewModel rowItem in RowCollection)
                {
                    if (rowItem.DataChanged)
                    {
                        retval = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

                imosLogging.Log(CoderE.Error, ex, string.Format("BarcodeLayoutPropertyGridViewModel->GetDataChanged: ", ex.ToString()));
            }
            return retval;

        }

        /// <summary>
        /// Speichert unter dem von der Gruppe übergebenen Namen in der Datenbank
        /// </summary>
        /// <param name="name"> Name des neuen Datensatzes </param>
        /// <returns></returns>
        public bool SaveAsData(string name)
        {
            bool retval = true;

            try
            {
                // Renumbers first so the rows carry consecutive numbers from 1 when saved.
                Clean();
                foreach (BarcodeLayoutsItemViewModel item in RowCollection)
                {
                    // A failed row does not stop the loop; the remaining rows are still saved and
                    // only the result becomes false.
                    if (!item.SaveAs(name))
                    {
                        retval = false;
                    }
                }
                DataChanged = false;
            }
            catch (Exception ex)
            {

                imosLogging.Log(CoderE.Error, ex, string.Format("BarcodeLayoutPropertyGridViewModel->save failed! ", ex.ToString()));
                retval = false;
            }
            if (retval == false)
            {
                // Re-flags the grid as changed after any failed row or exception, undoing the
                // reset above so unsaved changes stay visible.
                DataChanged = true;
            }
            return retval;
        }

        public override object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(RowCollection);
        }

        public override void SetCopyPasteValue(object value)
        {
            // Values that are not a string-keyed dictionary, or a grid whose loading failed, are
            // ignored.
            if (value is Dictionary<string, object> && RowCollection != null)
            {
                var childValues = (Dictionary<string, object>)value;
                // Trims rows from the end until there are no more rows than values; with 5 rows
                // and 3 values it removes indices 4 and 3.
                for (int i = RowCollection.Count; i > childValues.Count; i = RowCollection.Count)
                {
                    this.RowCollection.RemoveAt(i - 1);
                }
                // Then appends empty rows until the counts match, for example two CreateNew calls
                // for 1 row and 3 values; the break ends the loop when CreateNew fails, since the
                // count would otherwise never grow.
                for (int i = RowCollection.Count; i < childValues.Count; i = RowCollection.Count)
                {
                    if (CreateNew() == null)
                    {
                        break;
                    }
                }
                // The factory hands the helper the resized collection, which now holds one row per
                // value.
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(childValues, () => this.RowCollection);
            }
        }
}
}
