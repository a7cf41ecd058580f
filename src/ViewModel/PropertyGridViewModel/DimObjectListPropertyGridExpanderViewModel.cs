using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Dimensioning;
using System;
using WPFFramework.ViewModel;
using System.Collections.Generic;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Collapsible section that hosts the dim object list grid and forwards refresh, save, delete
    /// and copy-paste calls to it.
    /// </summary>
    public class DimObjectListPropertyGridExpanderViewModel : GroupWithUserControlPropertyViewModel
    {
        #region private properties
        /// <summary>
        /// Null when SnapIn was never set, which happens when the constructor's argument checks
        /// fail; every method below checks for that.
        /// </summary>
        private DimObjectListPropertyGridViewModel DimObjectListGrid => SnapIn as DimObjectListPropertyGridViewModel;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sqlConnect"> the SQLConnect object</param>
        /// <param name="dimChain"> the IDimChain object</param>
        public DimObjectListPropertyGridExpanderViewModel(ISQLConnect sqlConnect, IDimChain dimChain)
        {
            // Both arguments must be non-null; otherwise an error is logged and the section stays
            // empty with no new button.
            if (imosLogging.CheckBool(sqlConnect != null, CoderE.CodeDbRead, SeverityE.LogicalError, $"DimObjectListPropertyGridExpanderViewModel(ISQLConnect, IDimPrim): sqlConnect == <null>") &&
                imosLogging.CheckBool(dimChain != null, CoderE.CodeDbRead, SeverityE.LogicalError, $"DimObjectListPropertyGridExpanderViewModel(ISQLConnect, IDimPrim): dimPrim == <null>"))
            {
                var dimList = new DimObjectListPropertyGridViewModel(sqlConnect, dimChain);
                // The grid is filled before it becomes the SnapIn so the section opens with the
                // stored rows.
                dimList.FillPropertyGrid(null);

                this.SnapIn = dimList;
                ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
                OnNewButtonClick += OnAddNewRowMethod;
                IsExpanded = true;
            }
        }
        #endregion

        #region Dispose
        protected override void Deinitialize()
        {
            // Unsubscribes the handler added in the constructor so the section does not stay
            // referenced after disposal.
            this.OnNewButtonClick -= this.OnAddNewRowMethod;
            base.Deinitialize();
        }
        #endregion

        #region Methodes
        /// <summary>
        /// refresh the DimObjectListGridView
        /// </summary>
        public void RefreshDimObjectListGrid()
        {
            if (DimObjectListGrid != null)
            {
                DimObjectListGrid.RefreshDimObjectList();
            }
        }

        /// <summary>
        /// refresh the DimObjectListGridView DimPoints ItemsSourceLists
        /// </summary>
        public void RefreshDimPointsLists()
        {
            if (DimObjectListGrid != null)
            {
                DimObjectListGrid.RefreshDimPointsLists();
            }
        }

        /// <summary>
        /// adds a new row if the new-Button is clicked
        /// </summary>
        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            // The section is expanded first so the new row is visible even if it was collapsed.
            IsExpanded = true;
            if (DimObjectListGrid != null)
            {
                DimObjectListGrid.AddNewDimObject();
            }
        }

        /// <summary>
        /// clears the DimObjectListGrid collection
        /// </summary>
        public void ClearRowCollection()
        {
            if (DimObjectListGrid != null)
            {
                DimObjectListGrid.ClearRowCollection();
            }
        }

        /// <summary>
        /// Check if any DimPoints value is not equal to the given dimPoints
        /// </summary>
        /// <param name="dimPoints">the given dimPoints</param>
        /// <returns>True if any DimPoints value is not equal to the given dimPoints</returns>
        public bool AnyDimPointsNotEqual(int dimPoints)
        {
            var returnValue = false;
            if (DimObjectListGrid != null)
            {
                returnValue = DimObjectListGrid.AnyDimPointsNotEqual(dimPoints);
            }
            return returnValue;
        }

        /// <summary>
        /// Set a specific DimChain Id to the DimObjectList Objects
        /// </summary>
        public void SetChainId(int value)
        {
            if (DimObjectListGrid != null)
            {
                DimObjectListGrid.SetChainId(value);
            }
        }

        /// <summary>
        /// if the current IDimChain object Id is 0, it inserts them into the database otherwise it inserts with id
        /// </summary>
        public void IdentityInsert()
        {
            if (DimObjectListGrid != null)
            {
                DimObjectListGrid.IdentityInsert();
                // The section's changed flag is reset only when a grid exists and was written.
                this.DataChanged = false;
            }
        }

        /// <summary>
        /// inserts the data of all IDimObject inside the DimObjectItemPropertyGridViewModel to the database
        /// </summary>
        /// <param name="chain_id"> the id of the DimChain</param>
        public void Insert(int chain_id)
        {
            if (DimObjectListGrid != null)
            {
                DimObjectListGrid.Insert(chain_id);

                this.DataChanged = false;
            }
        }

        /// <summary>
        /// deletes every IDimObject with the given chain Id
        /// </summary>
        /// <param name="sqlConnect"> the SQLConnect object</param>
        /// <param name="chain_id"> the chain Id</param>
        /// <returns> the result of the action</returns>
        public static int DeleteData(ISQLConnect sqlConnect, int chain_id)
        {
            // Works without an instance, so a chain's objects can be removed without building the
            // section.
            return DimObjectListPropertyGridViewModel.DeleteData(sqlConnect, chain_id);
        }

        protected override void SetChange(bool changed)
        {
            if (DimObjectListGrid != null)
            {
                DimObjectListGrid.SetChange(changed);
            }
        }

        public override object GetCopyPasteValue()
        {
            var value = base.GetCopyPasteValue();

            var copyPasteDict = value as Dictionary<string, object>;
            // The grid's rows are nested under the "SnapIn" key next to the base section values.
            if (copyPasteDict != null && this.SnapIn != null && this.SnapIn is ICopyPasteFunctionality)
            {
                copyPasteDict.Add("SnapIn", ((ICopyPasteFunctionality)this.SnapIn).GetCopyPasteValue());
            }
            return value;
        }

        public override void SetCopyPasteValue(object value)
        {
            // Base values are applied first; the rows are restored only when the "SnapIn" key is
            // present.
            base.SetCopyPasteValue(value);

            var copyPasteDict = value as Dictionary<string, object>;
            if (copyPasteDict != null && this.SnapIn != null && this.SnapIn is ICopyPasteFunctionality &&
                copyPasteDict.TryGetValue("SnapIn", out var copyPasteValue))
            {
                ((ICopyPasteFunctionality)this.SnapIn).SetCopyPasteValue(copyPasteValue);
            }
        }
        #endregion
    }
}
