/*
 * Presents barcode layout content as one property-grid group whose body is a collection view model
 * shown as a snap-in control. The constructor hands the layouts object to that collection and
 * wires the group's New button to add a row there. Filling, saving, cleaning, change tracking and
 * copy/paste are then passed on to the same collection. Failures in most of these calls are logged
 * under the internal-exception code rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using WPFFramework.ViewModel;
using imos.Base;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using System.Windows.Controls;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.Content.Ausgabe
{
    public class BarcodeContentGroupPropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private PropertyGridElements.BarcodeContentCollectionGridViewModel _fileNameCollection;
        private IBarcodeLayouts _barcodeLayouts;

        /// <summary>
        /// Hides the group's context menu in every state.
        /// </summary>
        public override bool IsContextMenuVisible
        {
            get { return false; }
        }

        private string _name = String.Empty;

        public BarcodeContentGroupPropertyGridViewModel(IBarcodeLayouts layouts)
        {
            _barcodeLayouts = layouts;

            _name = _barcodeLayouts.Name;

            // Only the New expander button is offered; its click runs OnNewButtonClickMethod,
            // which is subscribed at the end of the constructor.
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            this.Label = Translate(24228, "Inhalt");
            
            // The collection gets the same layouts instance, so edits made in the grid land on the
            // object the caller passed in.
            _fileNameCollection = new PropertyGridElements.BarcodeContentCollectionGridViewModel(_barcodeLayouts);

            SnapIn = _fileNameCollection;

            OnNewButtonClick += OnNewButtonClickMethod;
        }


        public void FillObjectFilterProperty()
        {
            try
            {
                if (_fileNameCollection != null)
                {
                    // Fills the object filter first because the next call derives the attribute
                    // list from that filter.
                    _fileNameCollection.FillObjectFilterProperty();
                    _fileNameCollection.SetAttributeListByObjectFilter();
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._6100_InternalException, ex, "BarcodeContentGroupPropertyGridViewModel->FillObjectFilterProperty: ");
            }
        }
        /// <summary>
        /// Yields true when there is no collection, the collection's result otherwise, and false if
        /// the collection throws.
        /// </summary>
        public bool SaveAs(string Name)
        {
            bool retVal = true;
            try 
	        {
                if (_fileNameCollection != null)
                {
                    retVal = this._fileNameCollection.SaveAs(Name);
                }
	        }
	        catch (Exception ex)
	        {
		        imosLogging.Log(CoderE._6100_InternalException, ex, "BarcodeContentGroupPropertyGridViewModel->SaveAs: ");
                retVal = false;
	        }           
            return retVal;
        }

        protected override bool GetDataChanged()
        {
            // The collection is only asked when the base group reports no change, so a change in
            // either one marks the group dirty.
            bool isDataChanged = base.GetDataChanged();
            if (!isDataChanged)
            {
                if (_fileNameCollection != null)
                    isDataChanged = _fileNameCollection.DataChanged;
            }
            return isDataChanged;
        }

        void OnNewButtonClickMethod(object sender, EventArgs e)
        {
            try
            {
                if (_fileNameCollection != null)
                {
                    _fileNameCollection.AddNewItem();
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._6100_InternalException, ex, "BarcodeContentGroupPropertyGridViewModel->OnNewButtonClickMethod: ");
            }
        }

        internal void Clean()
        {
            try
            {
                this._fileNameCollection.Clean();
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._6100_InternalException, ex, "BarcodeContentGroupPropertyGridViewModel->Clean: ");
            }
        }

        public override object GetCopyPasteValue()
        {
            // Wraps the single collection in a list so the shared helper can key its values by row
            // id; SetCopyPasteValue reads them back through the same list shape.
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(new List<object> { _fileNameCollection });
        }

        public override void SetCopyPasteValue(object value)
        {
            CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(value as Dictionary<string, object>, () => new List<object> { _fileNameCollection });
        } 
    }
}
