/*
 * Hosts a RawMatListPropertyGridViewModel as the snap-in of a collapsible group. The constructor
 * creates and fills that grid for a material, shows only the New button and wires it to expand the
 * group and add a raw-material row. Visibility, refresh, save, change and enabled calls are
 * forwarded to the grid, and the button handler is unhooked again in Deinitialize.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class RawMatListPropertyGridExpanderViewModel : GroupWithUserControlPropertyViewModel
    {
        #region GridControl
        /// <summary>
        /// Casts SnapIn on every access, which yields null if SnapIn holds any other type.
        /// </summary>
        private RawMatListPropertyGridViewModel RawMatListGrid => SnapIn as RawMatListPropertyGridViewModel;
        #endregion

        #region Properties
        public bool IsGrainVisible
        {
            get { return RawMatListGrid.IsGrainVisible; }
            set { RawMatListGrid.IsGrainVisible = value; }
        }
        #endregion

        #region Konstruktor
        public RawMatListPropertyGridExpanderViewModel(ISQLConnect sqlConnect, string name, IMaterial material)
        {
            var snapIn = new RawMatListPropertyGridViewModel(sqlConnect, material);
            snapIn.FillPropertyGrid(name);
            SnapIn = snapIn;

            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            OnNewButtonClick += OnAddNewRowMethod;

            // Starts collapsed; a New click expands it first, so the added row is visible.
            IsExpanded = false;
        }
        #endregion

        #region Deinitialize
        protected override void Deinitialize()
        {
            OnNewButtonClick -= OnAddNewRowMethod;

            base.Deinitialize();
        }
        #endregion

        #region Commands
        public void RefreshRawMatListGrid()
        {
            if (RawMatListGrid != null)
            {
                RawMatListGrid.RefreshRawMatList();
            }
        }
        #endregion

        public void UpdateH()
        {
            if (RawMatListGrid != null)
            {
                RawMatListGrid.UpdateH();
            }
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            IsExpanded = true;

            RawMatListGrid?.AddNewRawMat();
        }

        #region Save functions
        /// <summary>
        /// DataChanged is cleared only after the grid has saved; without a grid it keeps its value.
        /// SaveAs follows the same rule.
        /// </summary>
        public void Update()
        {
            if (RawMatListGrid != null)
            {
                RawMatListGrid.Update();
                DataChanged = false;
            }
        }

        public void SaveAs(string newname)
        {
            if (RawMatListGrid != null)
            {
                RawMatListGrid.SaveAs(newname);
                DataChanged = false;
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Change state lives in the grid, so it is pushed down instead of being stored here.
        /// </summary>
        protected override void SetChange(bool changed)
        {
            if (RawMatListGrid != null)
            {
                RawMatListGrid.SetChange(changed);
            }
        }

        protected override void SetEnabled(bool value)
        {
            // Keeps the group's own field in step before forwarding the value to the grid.
            _isEnabled = value;
            RawMatListGrid?.SetEnabled(value);
        }
        #endregion
    }
}
