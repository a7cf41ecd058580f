/*
 * Wraps the descriptor values collection grid in a labeled expander group with a New button that
 * appends an empty condition row. Enable state, change tracking, save, save-as and delete go
 * through to the collection, with null checks for after it was disposed. Copy-paste first removes
 * or adds rows until the row count equals the dictionary's entry count, then writes the values by
 * row id.
 */
using ElementManagerControl.ViewModel.Content.Root;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data.Model;
using imosLibrary.imos.Translation.Constraints;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WPFFramework.Constraints;
using WPFFramework.ViewModel;
using imos.MVVMHelper;


namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements 
{
    public class Descriptoren_2_0ValuesGridViewModel : GroupWithUserControlPropertyViewModel
    {
        #region members
        private Descriptoren_2_0ValuesCollectionGridViewModel _descriptorValuesCollection;
        #endregion

        #region property
        public Descriptoren_2_0ValuesCollectionGridViewModel DescriptorValuesCollection
        {
            get
            {
                return _descriptorValuesCollection;
            }
        }

        /// <summary>
        /// Write-only; a different type clears all rows of the collection.
        /// </summary>
        public int DescType
        {
            set
            {
                DescriptorValuesCollection.DescType = value;
            }
        }

        #endregion

        #region constructor
        public Descriptoren_2_0ValuesGridViewModel(string descriptorName,int descType)
        {
            this.Label = Translate(4453, "Bedingungen");

            this.ExpanderButtons = (EXPANDER_BUTTON_FLAGS.NEW);

            this.OnNewButtonClick += NewButtonClickMethod;

            this._isEnabled = true;

            // The collection loads the descriptor's rows in its constructor and becomes this
            // group's snapped-in content.
            _descriptorValuesCollection = new Descriptoren_2_0ValuesCollectionGridViewModel(descriptorName,descType); 

            this.SnapIn = _descriptorValuesCollection;
        }
        #endregion

        #region methods
        protected override void SetEnabled(bool value)
        {
            this._isEnabled = value;
            // The group's flag and the collection's flag are set before Enabled is announced, so
            // bound views see both together.
            _descriptorValuesCollection.SetEnabled(value);
            OnPropertyChanged(() => this.Enabled);
        }
        protected override void Deinitialize()
        {
            if (this._descriptorValuesCollection != null)
            {
                // The collection and the SnapIn reference are dropped together so nothing keeps
                // showing a disposed grid.
                this._descriptorValuesCollection.Dispose();
                this._descriptorValuesCollection = null;
                this.SnapIn = null;
            }

            this.OnNewButtonClick -= NewButtonClickMethod;

            base.Deinitialize();
        }
        private void NewButtonClickMethod(object sender, EventArgs e)
        {
            this._descriptorValuesCollection.AddNewStep();
        }

        protected override bool GetDataChanged()
        {
            // The changed state comes from the collection, which asks its rows.
            return this._descriptorValuesCollection.DataChanged;
        }

        protected override void SetChange(bool changed)
        {
            base.SetChange(changed);
            // The base handles the group's own flag; the same value is then pushed to every row.
            _descriptorValuesCollection.SetDataChanged(changed);
        }

        public void SaveAll()
        {
            // Skipped once the collection is disposed; the group's flag is reset in either case.
            if (this._descriptorValuesCollection != null)
            { 
                this._descriptorValuesCollection.SaveAll();
            }

            DataChanged = false;
        }
        public void SaveAs(string descriptorName)
        {
            if (this._descriptorValuesCollection != null)
            {
                this._descriptorValuesCollection.SaveAs(descriptorName);
            }

            DataChanged = false;
        }

        internal void DeleteData()
        {
            if (this._descriptorValuesCollection != null)
            {
                this._descriptorValuesCollection.DeleteData();
            }
        }

        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            if (this._descriptorValuesCollection != null)
            {
                // Without a collection the base list is used instead.
                return this._descriptorValuesCollection.ListProperties();
            }
            return base.ListProperties();
        }

        public override object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(ListProperties(), null);
        }

        public override void SetCopyPasteValue(object value)
        {
            Dictionary<string, object> valueToSet = value as Dictionary<string, object>;
            // Proceeds only when the value is a string-keyed dictionary; otherwise a critical
            // entry is logged and nothing changes.
            if (imosLogging.CheckBool(valueToSet != null, CoderE.CU01L, SeverityE.Critical, "Descriptoren_2_0ValuesGridViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
            {
                int propertyCount = this.ListProperties().Count();
                int dictionaryPropertyCount = valueToSet.Count();
                // Trims from the end until counts match. Example: five rows and three entries
                // remove rows 4 and 3 by index; two rows and four entries add two blank rows.
                while (propertyCount > dictionaryPropertyCount)
                {
                    this._descriptorValuesCollection.RemoveAt((propertyCount - 1));
                    propertyCount = this.ListProperties().Count();
                }
                while (propertyCount < dictionaryPropertyCount)
                {
                    this._descriptorValuesCollection.AddNewStep();
                    propertyCount = this.ListProperties().Count();
                }
              
                // Passes a delegate rather than a list, so the values are matched against the rows
                // as they are after resizing.
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(valueToSet, () => this.ListProperties(), null);
            }
        }

        #endregion

    }
}
