/*
 * Wraps the machining group grid in a collapsible expander entry. The entry chooses its image from
 * the principle type, shows a "New" button, and keeps its label in the form base label plus row
 * count. Clicks from the inner group are forwarded to the entry's own handlers, and the group
 * becomes the snap-in content. Copy and paste pass the whole group through as one dictionary.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class AlleBearbeitungenPropertyGridViewModel : BearbeitungPropertyGridViewModel
    {
        #region initalization

        public AlleBearbeitungenPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list)
        {
            this.Type = type;

            // Only KMS and MVK get an image; any other type leaves Image unset.
            switch (type)
            {
                case BearbeitungPrinzType.KMS:
                    this.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_LOCH);
                    break;
                case BearbeitungPrinzType.MVK:
                    this.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_LOCH);
                    break;
                default:
                    break;
            }

            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            // The group gets the same name, type, child number, dimensions and list that this
            // entry received.
            this.Collection = new AlleBearbeitungenGroupPropertyGridViewModel(name, this.Type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ, list);

            this.Collection.OnFavoritClick += _collection_OnFavoritClick;
            this.Collection.OnImageShiftClick += Collection_OnImageShiftClick;

            // Keeps the count in the label current as rows are added or removed.
            this.Collection.RowCollection.CollectionChanged += _collection_rowCollection_CollectionChanged;

            this.Collection.ChildNum = childNum;

            this.BaseLabel = Translate(5056, "Bearbeitungen");

            this.Collection.OnRemoveClick += Handler_OnRemoveClick;
            this.OnNewButtonClick += NewButtonClickMethod;

            // For example, if the base label translates to "Bearbeitungen" and there are three
            // rows, the label reads "Bearbeitungen (3)".
            this.Label = string.Format("{0} ({1})", BaseLabel, this.Collection.RowCollection.Count);

            SetUniqueId(this.Type, childNum);

            this.SnapIn = Collection;
            // The entry starts collapsed even when rows are present.
            this.IsExpanded = false;
        }

        #endregion

        private void _collection_rowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.Label = string.Format("{0} ({1})", BaseLabel, this.Collection.RowCollection.Count);
        }

        #region handler

        void Collection_OnImageShiftClick(object sender, EventArgs e)
        {
            OnImageShiftClickMethod(sender, e);
        }

        void _collection_OnFavoritClick(object sender, EventArgs e)
        {
            OnFavoritClickMethod(this);
        }

        /// <summary>
        /// Detaches the new-button, favorite and image-shift handlers before the base teardown
        /// runs.
        /// </summary>
        protected override void Deinitialize()
        {
            this.OnNewButtonClick -= NewButtonClickMethod;
            if (this.Collection != null)
            {
                this.Collection.OnFavoritClick -= _collection_OnFavoritClick;
                this.Collection.OnImageShiftClick -= Collection_OnImageShiftClick;
            }
            base.Deinitialize();
        }

        #endregion

        #region copy & paste

        public override object GetCopyPasteValue()
        {
            // Unlike the group's own copy, this one treats the whole group as a single value.
            return CopyPasteFunctionality.GetCopyPasteDictionary(this.Collection);
        }

        public override void SetCopyPasteValue(object value)
        {
            CopyPasteFunctionality.SetCopyPasteValues(value as Dictionary<string, object>, this.Collection);
        }

        #endregion
    }
}
