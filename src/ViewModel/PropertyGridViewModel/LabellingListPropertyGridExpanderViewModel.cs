/*
 * Wraps a LabellingListPropertyGridViewModel as the SnapIn of an expander group in the property
 * grid. The constructor builds the inner grid and fills it from the labelling prim's name. It
 * forwards the grid's favourite clicks through OnFavoriteClick and wires the expander's New button
 * to add a row. Update, save, refresh, enable and change-flag calls are passed on to the inner
 * grid. Each of these is guarded by the LabellingListGrid cast, so it does nothing when SnapIn is
 * not that type.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Labelling;
using imos.LicenseManager;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class LabellingListPropertyGridExpanderViewModel : GroupWithUserControlPropertyViewModel
    {
        /// <summary>
        /// Re-raised with the sender the inner grid passed on, so a listener sees that sender
        /// rather than this expander.
        /// </summary>
        public event EventHandler OnFavoriteClick;
        protected void LabellingListExpander_OnFavoritClick(object sender, EventArgs e)
        {
            if (OnFavoriteClick != null)
            {
                OnFavoriteClick(sender, e);
            }
        }


        /// <summary>
        /// Null whenever SnapIn is not a LabellingListPropertyGridViewModel, including when the
        /// constructor skipped its setup; every caller checks for that.
        /// </summary>
        private LabellingListPropertyGridViewModel LabellingListGrid
        {
            get
            {
                return SnapIn as LabellingListPropertyGridViewModel;
            }
        }

        public LabellingListPropertyGridExpanderViewModel(ISQLConnect sqlConnect, ILabellingPrim labellingPrim)
        {
            // Both checks must pass, and the second is not evaluated once the first fails. On a
            // null argument the expander is left without SnapIn, buttons or handlers.
            if (imosLogging.CheckBool(sqlConnect != null, CoderE.TORSTEN_L, SeverityE.INFORM, 
                    "LabellingListPropertyGridExpanderViewModel(ISQLConnect, ILabellingItem): sqlConnect == <null>")
                && imosLogging.CheckBool(labellingPrim != null, CoderE.TORSTEN_L, SeverityE.INFORM, 
                    "LabellingListPropertyGridExpanderViewModel(ISQLConnect, ILabellingItem): labellingPrim == <null>"))
            {
                LabellingListPropertyGridViewModel snapIn = new LabellingListPropertyGridViewModel(sqlConnect, labellingPrim);
                // The grid is filled before it becomes the SnapIn, so its row collection already
                // exists when the expander first hands it out.
                snapIn.FillPropertyGrid(labellingPrim.Name);

                snapIn.OnFavoriteClick += LabellingListExpander_OnFavoritClick;

                SnapIn = snapIn;

                // Only the New button is shown. Its handler is removed again in Deinitialize.
                ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
                OnNewButtonClick += OnAddNewRowMethod;
                // Starts collapsed; OnAddNewRowMethod expands it when a row is added.
                IsExpanded = false;
            }
        }

        protected override void Deinitialize()
        {
            OnNewButtonClick -= OnAddNewRowMethod;
            base.Deinitialize();
        }

        public void RefreshLabellingListGrid()
        {
            if (LabellingListGrid != null)
            {
                LabellingListGrid.RefreshLabellingList();
            }
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            // Expanding first keeps the new row, appended at the end of the inner grid's
            // collection, in view.
            this.IsExpanded = true;
            if (LabellingListGrid != null)
            {
                LabellingListGrid.AddNewRawMat();
            }
        }

        public void Update()
        {
            if (LabellingListGrid != null)
            {
                LabellingListGrid.Update();
                // The expander's own flag is reset after the inner grid has written its rows.
                DataChanged = false;
            }
        }

        public void SaveAs(string newname)
        {
            if (LabellingListGrid != null)
            {
                LabellingListGrid.SaveAs(newname);
                DataChanged = false;
            }
        }

        /// <summary>
        /// Static so the rows of a name can be deleted without an instance. It returns the int from
        /// LabellingCollection.DeleteAll.
        /// </summary>
        public static int DeleteData(ISQLConnect sqlConnect, string newName)
        {
            return LabellingListPropertyGridViewModel.DeleteData(sqlConnect, newName);
        }

        protected override void SetChange(bool changed)
        {
            if (LabellingListGrid != null)
            {
                LabellingListGrid.SetChange(changed);
            }
        }

        protected override void SetEnabled(bool value)
        {
            // Afterwards the inner grid's Enabled is set and announced.
            _isEnabled = value; // nutzt sonst ggf. noch den Set-Pfad
            if (LabellingListGrid != null)
            {
                LabellingListGrid.SetEnabled(value);
            }
        }

        public override object GetCopyPasteValue()
        {
            // The inner grid is the only object handed to the helper. It is the one copied here
            // and the one SetCopyPasteValue applies a pasted dictionary to.
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(new List<object>() { LabellingListGrid }, null);
        }

        public override void SetCopyPasteValue(object value)
        {
            Dictionary<string, object> dictionary = value as Dictionary<string, object>;
            // Anything other than a dictionary is ignored.
            if (dictionary != null)
            {
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dictionary, new object[] { LabellingListGrid });
            }
        }
    }

}
