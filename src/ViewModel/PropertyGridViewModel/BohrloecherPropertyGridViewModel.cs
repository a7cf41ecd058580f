/*
 * Builds the group node for Bohrloch items of a prinz type. The constructor picks the KMS or MVK
 * hole icon and creates a BohrloecherGroupPropertyGridViewModel over the list. It hooks favorite,
 * image-shift, remove and new-button events and labels the node "Bohrlöcher (n)". Then it sets the
 * unique id, makes the collection the SnapIn and starts collapsed. Deinitialize detaches this
 * class's own handlers before the base disposes the collection.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    [Obsolete("Not used anymore", false)]
    public class BohrloecherPropertyGridViewModel : BearbeitungPropertyGridViewModel
    {
        public BohrloecherPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list)
            : base()
        {
            Type = type;
            // Prinz types other than KMS and MVK leave Image unchanged.
            switch (type)
            {
                case BearbeitungPrinzType.KMS:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_LOCH);
                    break;
                case BearbeitungPrinzType.MVK:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_LOCH);
                    break;
            }
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            // The Type property was just set from type, so the group gets the same prinz type.
            Collection = new BohrloecherGroupPropertyGridViewModel(name, Type, BearbeitungType.Bohrloch, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ, list);

            Collection.OnFavoritClick += _collection_OnFavoritClick;
            Collection.OnImageShiftClick += Collection_OnImageShiftClick;
            Collection.ChildNum = childNum;


            BaseLabel = Translate(5047, "Bohrlöcher");

            Collection.OnRemoveClick += Handler_OnRemoveClick;
            OnNewButtonClick += NewButtonClickMethod;
            // For example, four rows with the fallback text give "Bohrlöcher (4)".
            Label = $"{BaseLabel} ({Collection.RowCollection.Count})";

            // Unique id combines Bohrloch with the prinz type; childNum is passed as nr.
            SetUniqueId(Type, BearbeitungType.Bohrloch, childNum);
            SnapIn = Collection;
            IsExpanded = false;
        }

        private void Collection_OnImageShiftClick(object sender, EventArgs e)
        {
            base.OnImageShiftClickMethod(sender, e);
        }

        private void _collection_OnFavoritClick(object sender, EventArgs e)
        {
            OnFavoritClickMethod(this);
        }

        /// <summary>
        /// Runs before base.Deinitialize, because the base disposes Collection and sets it to null,
        /// after which these handlers could no longer be detached from it.
        /// </summary>
        protected override void Deinitialize()
        {
            OnNewButtonClick -= NewButtonClickMethod;
            if (Collection != null)
            {
                Collection.OnFavoritClick -= _collection_OnFavoritClick;
                Collection.OnImageShiftClick -= Collection_OnImageShiftClick;
            }

            base.Deinitialize();
        }


    }
}
