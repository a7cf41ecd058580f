/*
 * Keeps an ordered, editable list of row view models for the dimensioning line records stored
 * under one name, and handles loading, reordering, copying and saving them. The constructor loads
 * the rows through FillPropertyGrid and then subscribes to CollectionChanged on the resulting
 * collection. Each later add, remove or move sets DataChanged and runs Clean, which renumbers LNum
 * from 1 in list order. Loaded rows and newly created rows are both wired to the arrow-button
 * handlers. Most methods log exceptions and swallow them instead of passing them to the caller.
 */
using imos.Base;
using imos.MVVMHelper;
using imos.Data.Model.Dimensioning;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;


namespace ElementManagerControl.ViewModel.Content.Dimensioning.PropertyGridElements
{
	public class FloorDimensioningLayoutPropertyGridViewModel : GridRowItemViewModel
	{
		private bool _enabled = true;
		/// <summary>
		/// The CollectionChanged handler is attached to the collection held when the constructor
		/// ends. A collection assigned later through RowCollection is not subscribed by this class.
		/// </summary>
		private ObservableCollection<FloorDimensioningItemViewModel> _rowCollection = new ObservableCollection<FloorDimensioningItemViewModel>();

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public ObservableCollection<FloorDimensioningItemViewModel> RowCollection
		{
			get { return _rowCollection; }
			set { _rowCollection = value; }
		}


		public FloorDimensioningLayoutPropertyGridViewModel(string name)
		{
			Name = name;
			// FillPropertyGrid only assigns RowCollection when loading succeeds. If loading
			// throws, _rowCollection stays the empty list it starts as.
			FillPropertyGrid(name);

			if (_rowCollection != null)
			{
				_rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
			}
		}


		/// <summary>
		/// Detaches the collection handler before disposing the rows.
		/// </summary>
		protected override void Deinitialize()
		{
			base.Deinitialize();

			// A null _rowCollection has no handler to detach and no rows to dispose.
			if (_rowCollection == null)
				return;
			_rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;
			foreach (FloorDimensioningItemViewModel r in RowCollection)
			{
				r.Dispose();
			}
		}

		/// <summary>
		/// Every structural change marks the grid as changed and renumbers the rows. For example,
		/// removing the first of three rows leaves two rows with LNum 1 and 2.
		/// </summary>
		private void _rowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			try
			{
				DataChanged = true;
				Clean();
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.GENERIC, ex, String.Format("FloorDimensioningLayoutPropertyGridViewModel->_rowCollection_CollectionChanged: ", ex.ToString()));
			}

		}

		/// <summary>
		/// Builds a blank record from empty fields and stamps it with this grid's Name. Adding the
		/// row raises CollectionChanged, so with three existing rows the new row gets LNum 4.
		/// Returns null if an exception occurs before the row is constructed.
		/// </summary>
		public FloorDimensioningItemViewModel CreateNew()
		{
			FloorDimensioningItemViewModel newRow = null;
			try
			{
				DimPlanLines newFloorDimensioningItem = new DimPlanLines(_sqlConnect);
				newFloorDimensioningItem.ReadEmptyFields();
				newFloorDimensioningItem.Name = this.Name;

				newRow = new FloorDimensioningItemViewModel(this, newFloorDimensioningItem);
				newRow.IsExpanded = true;
				newRow.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
				newRow.OnArrowDownButtonClick += ArrowDownButtonClickEvent;

				RowCollection.Add(newRow);
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.GENERIC, ex, String.Format("FloorDimensioningLayoutPropertyGridViewModel->CreateNew: ", ex.ToString()));
			}
			return newRow;
		}

		/// <summary>
		/// Reads the child's values before creating the copy, and the copy is appended at the end
		/// of the list. If CreateNew returns null, calling SetCopyPasteValue on it throws, and that
		/// exception is caught and logged here.
		/// </summary>
		public void Duplicate(FloorDimensioningItemViewModel child)
		{
			try
			{
				object copyPasteValue = child.GetCopyPasteValue();
				FloorDimensioningItemViewModel newInputs = CreateNew();
				newInputs.SetCopyPasteValue(copyPasteValue);
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.GENERIC, ex, String.Format("FloorDimensioningLayoutPropertyGridViewModel->Duplicate: ", ex.ToString()));
			}
		}
		/// <summary>
		/// Removing a row that is not in the list changes nothing and raises no CollectionChanged.
		/// </summary>
		public void Remove(FloorDimensioningItemViewModel child)
		{

			try
			{
				this._rowCollection.Remove(child);
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.GENERIC, ex, String.Format("FloorDimensioningLayoutPropertyGridViewModel->Remove: ", ex.ToString()));
			}

		}

		/// <summary>
		/// LNum follows the current list order, starting at 1, and each row is cleaned after it is
		/// numbered.
		/// </summary>
		private void Clean()
		{
			try
			{
				int lNum = 1;
				foreach (FloorDimensioningItemViewModel row in RowCollection)
				{
					row.LNum = lNum++;
					row.Clean();
				}
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.GENERIC, ex, String.Format("FloorDimensioningLayoutPropertyGridViewModel->Clean: ", ex.ToString()));
			}
		}

		/// <summary>
		/// Rows are collected into a local list and assigned only at the end. A failure partway
		/// through loading therefore leaves the previous RowCollection in place.
		/// </summary>
		public override void FillPropertyGrid(string name)
		{

			try
			{
				ObservableCollection<FloorDimensioningItemViewModel> rowCollection = new ObservableCollection<FloorDimensioningItemViewModel>();
				foreach (var floorDimensioningLayout in new DimPlanLinesCollection(_sqlConnect).GetimosDataCollectionByName(name))
				{
					FloorDimensioningItemViewModel floorDimensioningLayoutViewModel = new FloorDimensioningItemViewModel(this, floorDimensioningLayout);
					floorDimensioningLayoutViewModel.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
					floorDimensioningLayoutViewModel.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
					rowCollection.Add(floorDimensioningLayoutViewModel);
				}
				RowCollection = rowCollection;
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.GENERIC, ex, String.Format("FloorDimensioningLayoutPropertyGridViewModel->FillPropertyGrid: ", ex.ToString()));
			}


		}

		/// <summary>
		/// The grid has no database record of its own; the data lives in its rows.
		/// </summary>
		public override imos.Data.ImosDataBase GetMainDataBaseItem()
		{
			return null;
		}

		/// <summary>
		/// Returns true as soon as any row reports DataChanged, and false for an empty list.
		/// </summary>
		protected override bool GetDataChanged()
		{
			bool hasDataChanged = false;
			try
			{
				foreach (FloorDimensioningItemViewModel itemViewModel in this.RowCollection)
				{
					if (itemViewModel.DataChanged)
					{
						hasDataChanged = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.GENERIC, ex, String.Format("FloorDimensioningLayoutPropertyGridViewModel->GetDataChanged: ", ex.ToString()));
			}
			return hasDataChanged;
		}

		/// <summary>
		/// Clean runs first so that LNum matches list order before anything is written. A failed
		/// row does not stop the remaining rows from saving. DataChanged is set back to true if any
		/// row fails or an exception occurs, so the unsaved state stays visible.
		/// </summary>
		public bool SaveAsData(string name)
		{
			bool success = true;
			try
			{
				Clean();
				foreach (FloorDimensioningItemViewModel row in RowCollection)
				{
					if (!row.SaveAs(name))
					{
						success = false;
					}
				}

				DataChanged = false;
			}
			catch (Exception ex)
			{
				success = false;
				imosLogging.Log(CoderE.GENERIC, ex, String.Format("FloorDimensioningLayoutPropertyGridViewModel->save failed! ", ex.ToString()));
			}

			if (!success)
				DataChanged = true;

			return success;
		}


		/// <summary>
		/// The copied value is keyed by row ids and taken from the current rows in their current
		/// order.
		/// </summary>
		public override object GetCopyPasteValue()
		{
			return WPFFramework.ViewModel.CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(RowCollection, null);
		}

		/// <summary>
		/// Values that are not a string-keyed dictionary are ignored. The list is resized to match
		/// the entry count, for example 5 rows and 3 entries drops the last 2 rows. Each removal or
		/// addition marks the grid changed and renumbers the rows.
		/// </summary>
		public override void SetCopyPasteValue(object value)
		{
			Dictionary<string, object> copyPasteValues = value as Dictionary<string, object>;
			if (copyPasteValues != null && RowCollection != null)
			{
				while (RowCollection.Count > copyPasteValues.Count)
				{
					RowCollection.RemoveAt(RowCollection.Count - 1);
				}
				while (RowCollection.Count < copyPasteValues.Count)
				{
					// CreateNew logs and swallows failures; a call that adds no row ends the loop.
					if (CreateNew() == null)
						break;
				}
				WPFFramework.ViewModel.CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(copyPasteValues, () => RowCollection, null);
			}
		}

		/// <summary>
		/// Sets each row's Number to its 1-based position as text, for example "1", "2", "3".
		/// </summary>
		private void RefreshNumber()
		{
			try
			{
				for (int i = 0; i < RowCollection.Count; i++)
				{
					RowCollection[i].Number = Convert.ToString(i + 1);
				}
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.GENERIC, ex, String.Format("BarcodeContentCollectionGridViewModel->RefreshNumber: ", ex.ToString()));
			}
		}

		/// <summary>
		/// The first row, and any sender not in the list (index -1), stays where it is. Moving a
		/// row from index 2 to index 1 raises CollectionChanged, so Clean renumbers the rows.
		/// </summary>
		private void ArrowUpButtonClickEvent(object sender, EventArgs args)
		{
			FloorDimensioningItemViewModel FloorDimensioningLayoutItemViewModel = sender as FloorDimensioningItemViewModel;

			if (FloorDimensioningLayoutItemViewModel != null)
			{
				int index = this._rowCollection.IndexOf(FloorDimensioningLayoutItemViewModel);
				if (index > 0)
				{
					this._rowCollection.Move(index, --index);
					this.DataChanged = true;
				}
			}
		}
		/// <summary>
		/// The last row is not moved down. The move raises CollectionChanged, which renumbers LNum.
		/// </summary>
		private void ArrowDownButtonClickEvent(object sender, EventArgs args)
		{
			FloorDimensioningItemViewModel FloorDimensioningLayoutItemViewModel = sender as FloorDimensioningItemViewModel;

			if (FloorDimensioningLayoutItemViewModel != null)
			{
				int index = this._rowCollection.IndexOf(FloorDimensioningLayoutItemViewModel);
				if (index < this._rowCollection.Count - 1)
				{
					this._rowCollection.Move(index, ++index);
					this.DataChanged = true;
				}
			}
		}

		/// <summary>
		/// Returns a snapshot copy, so later changes to RowCollection do not affect the returned
		/// list.
		/// </summary>
		public IList<GridRowItemViewModel> ListProperties()
		{
			return new List<GridRowItemViewModel>(RowCollection);
		}
	}
}
