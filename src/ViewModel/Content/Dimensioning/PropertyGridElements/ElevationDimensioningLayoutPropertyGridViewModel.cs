/*
 * Loads, edits, reorders and saves the line rows stored under one dimensioning name. Each row is
 * an ElevationDimensioningItemViewModel that wraps a DimElevLines record. The constructor reads
 * the rows through FillPropertyGrid and only then subscribes to the collection, so loading does
 * not set the change flag. After that, every add, remove or move goes through
 * _rowCollection_CollectionChanged, which marks the grid changed and renumbers LNum via Clean. New
 * rows come from CreateNew, which Duplicate and SetCopyPasteValue reuse, and SaveAsData writes
 * every row under a given name.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data.Model.Dimensioning;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace ElementManagerControl.ViewModel.Content.Dimensioning.PropertyGridElements
{
    public class ElevationDimensioningLayoutPropertyGridViewModel : GridRowItemViewModel
    {
        /// <summary>
        /// Null until FillPropertyGrid succeeds; when loading throws, it stays null and the
        /// constructor hooks no handler.
        /// </summary>
        private ObservableCollection<ElevationDimensioningItemViewModel> _rowCollection;
        public System.Boolean Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
            }
        }

		private System.Boolean _enabled = true;

        public ObservableCollection<ElevationDimensioningItemViewModel> RowCollection
        {
            get { return _rowCollection; }
            set
            {
                _rowCollection = value;
            }
        }

		/// <summary>
		/// Copies the rows into a new list, so a caller that changes the returned list does not
		/// change RowCollection; a null RowCollection makes the List constructor throw.
		/// </summary>
		public IList<GridRowItemViewModel> ListProperties()
		{
			// List all child items
			return new List<GridRowItemViewModel>(RowCollection);
		}


		public ElevationDimensioningLayoutPropertyGridViewModel(string name)
        {
            Name = name;
            FillPropertyGrid(name);
            if (_rowCollection != null)
            {
                _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
            }
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // If loading left _rowCollection null, the constructor attached no handler and there
            // are no rows to dispose.
            if (_rowCollection != null)
            {
                _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;
                foreach (ElevationDimensioningItemViewModel item in RowCollection)
                {
                    item.Dispose();
                }
            }
        }

        /// <summary>
        /// Any change to the row list, including arrow moves and rows trimmed or added by paste,
        /// marks the grid changed and renumbers the rows; errors are logged, not rethrown.
        /// </summary>
        void _rowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                DataChanged = true;
                Clean();
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.LOCATION, exc, string.Format("ElevationDimensioningLayoutPropertyGridViewModel->_rowCollection_CollectionChanged: {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Builds an empty DimElevLines record named after this grid, wraps it in an expanded row
        /// and appends it at the end; if anything throws first, the error is logged and null is
        /// returned.
        /// </summary>
        public ElevationDimensioningItemViewModel CreateNew()
        {
            ElevationDimensioningItemViewModel elevationDimensioningItemViewModel = null;
            try
            {
                var elementLayouts = new DimElevLines(_sqlConnect);
                elementLayouts.ReadEmptyFields();
                elementLayouts.Name = Name;
                elevationDimensioningItemViewModel = new ElevationDimensioningItemViewModel(this, elementLayouts);
                elevationDimensioningItemViewModel.IsExpanded = true;
                // Adding the row raises CollectionChanged, which sets DataChanged and renumbers
                // LNum. Rows made here get the same arrow-button handlers as rows loaded in
                // FillPropertyGrid.
                elevationDimensioningItemViewModel.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                elevationDimensioningItemViewModel.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                RowCollection.Add(elevationDimensioningItemViewModel);
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.LOCATION, exc, string.Format("ElevationDimensioningLayoutPropertyGridViewModel->CreateNew: {0}", exc.ToString()));
            }
            return elevationDimensioningItemViewModel;
        }

        /// <summary>
        /// Copies the values of child into a fresh row appended at the end of the list, not next to
        /// child; if CreateNew returns null, the SetCopyPasteValue call throws and the error is
        /// logged.
        /// </summary>
        public void Duplicate(ElevationDimensioningItemViewModel child)
        {
            try
            {
                object value = child.GetCopyPasteValue();
                ElevationDimensioningItemViewModel duplicatedChild = CreateNew();
                duplicatedChild.SetCopyPasteValue(value);
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.LOCATION, exc, string.Format("ElevationDimensioningLayoutPropertyGridViewModel->Duplicate: {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Removing raises CollectionChanged, so the remaining rows are renumbered from 1; a child
        /// that is not in the list is not removed and no event is raised.
        /// </summary>
        public void Remove(ElevationDimensioningItemViewModel child)
        {
            try
            {
                _rowCollection.Remove(child);
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.LOCATION, exc, string.Format("ElevationDimensioningLayoutPropertyGridViewModel->Remove: {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Sets LNum from the list position, so three rows get 1, 2 and 3 in display order,
        /// whatever values they held before. A throw stops the numbering at that row and is logged.
        /// </summary>
        private void Clean()
        {
            try
            {
                int i = 1;
                foreach (var c in RowCollection)
                {
                    c.LNum = i++;
                    c.Clean();
                }
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.LOCATION, exc, string.Format("ElevationDimensioningLayoutPropertyGridViewModel->Clean: {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Builds a new collection from the records stored under name, attaching the arrow handlers
        /// to each row, and assigns it only after all rows are loaded; if reading fails,
        /// RowCollection keeps its earlier value.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            try
            {
                var rowCollection = new ObservableCollection<ElevationDimensioningItemViewModel>();
                var objList = new DimElevLinesCollection(_sqlConnect).GetimosDataCollectionByName(name);

                foreach (var item in objList)
                {
                    var row = new ElevationDimensioningItemViewModel(this, item);
                    row.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                    row.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                    rowCollection.Add(row);
                }
                RowCollection = rowCollection;
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.LOCATION, exc, string.Format("ElevationDimensioningLayoutPropertyGridViewModel->FillPropertyGrid: {0}", exc.ToString()));
            }
        }

        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// True as soon as one row reports a change, and the loop stops there; with no rows, or
        /// when RowCollection is null (the throw is caught and logged), the result is false.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = false;
            try
            {
                foreach (var row in RowCollection)
                {
                    if(row.DataChanged)
                    {
                        dataChanged = true;
                        break;
                    }
                }                
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.LOCATION, exc, string.Format("ElevationDimensioningLayoutPropertyGridViewModel->GetDataChanged: {0}", exc.ToString()));
            }

            return dataChanged;
        }

        /// <summary>
        /// An exception thrown part-way through the loop is logged and makes this return false;
        /// rows saved before it stay saved. A row that could not be written also makes it false.
        /// </summary>
        public bool SaveAsData(string name)
        {
            bool result = true;
            try
            {
                // Renumbering first makes the LNum values written to the database match the order
                // shown in the grid.
                Clean();
                foreach (ElevationDimensioningItemViewModel child in RowCollection)
                {
                    if (!child.SaveAs(name))
                    {
                        result = false;
                    }
                }
                // Cleared only after every row has been tried; the check below sets it again when
                // any row failed, so unsaved work still shows as changed.
                DataChanged = false;
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.LOCATION, exc, string.Format("ElevationDimensioningLayoutPropertyGridViewModel->save failed! {0}", exc.ToString()));
                result = false;
            }
            if (!result)
            {
                DataChanged = true;
            }
            return result;
        }

        #region copy/paste

        public override object GetCopyPasteValue()
        {
            // Builds a dictionary keyed by row id from the current rows through the shared
            // CopyPasteFunctionality helper; the as cast yields null if the helper returns another
            // type.
            Dictionary<string, object> result = WPFFramework.ViewModel.CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(RowCollection) as Dictionary<string, object>;
            return result;
        }

        public override void SetCopyPasteValue(object value)
        {
			Dictionary<string, object> rowsProperties = value as Dictionary<string, object>;

			// A value that is not such a dictionary, or a null RowCollection, leaves the rows
			// untouched.
			if (rowsProperties != null && RowCollection != null)
			{
				// Resizes the list to the pasted row count before the values are applied: with 5
				// rows and 3 entries, the rows at index 4 and then 3 are removed; with 1 row and 3
				// entries, CreateNew runs twice.
				for (Int32 n = RowCollection.Count; n > rowsProperties.Count; n = RowCollection.Count)
				{
					RowCollection.RemoveAt(n - 1);
				}

				for (Int32 n = RowCollection.Count; n < rowsProperties.Count; n = RowCollection.Count)
				{
					CreateNew();
					// If CreateNew failed and added nothing, the count did not grow; the break
					// stops an endless loop and leaves fewer rows than entries.
					if (RowCollection.Count == n)
					{
						break;
					}
				}

                WPFFramework.ViewModel.CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(rowsProperties, () => RowCollection);
            }
		}

        #endregion

        #region private methods

        /// <summary>
        /// Writes the one-based position as text into Number, so the first row gets "1" and the
        /// third gets "3".
        /// </summary>
        private void RefreshNumber()
        {
            try
            {
                for (int i = 0; i < RowCollection.Count; i++)
                {
                    RowCollection[i].Number = Convert.ToString(i+1);
                }
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.LOCATION, exc, string.Format("ElevationDimensioningLayoutPropertyGridViewModel->RefreshNumber: {0}", exc.ToString()));
            }
        }

        /// <summary>
        /// Moves the clicked row up one place; the row at index 0, or a sender not found in the
        /// list, stays where it is.
        /// </summary>
        private void ArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            ElevationDimensioningItemViewModel item = sender as ElevationDimensioningItemViewModel;
            if (item != null)
            {
                int est_id = _rowCollection.IndexOf(item);
                if (est_id > 0)
                {
                    // Arguments are evaluated left to right, so a row at index 2 becomes Move(2,
                    // 1); the move raises CollectionChanged, which renumbers LNum.
                    _rowCollection.Move(est_id, --est_id);
                    DataChanged = true;
                }
            }
        }

        private void ArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            ElevationDimensioningItemViewModel item = sender as ElevationDimensioningItemViewModel;
            if (item != null)
            {
                int est_id = _rowCollection.IndexOf(item);
                // The last row cannot move further down.
                if (est_id < _rowCollection.Count - 1)
                {
                    // Evaluated as Move(old, old + 1), for example Move(0, 1) for the first row.
                    _rowCollection.Move(est_id, ++est_id);
                    DataChanged = true;
                }
            }
        }

        #endregion
    }
}
