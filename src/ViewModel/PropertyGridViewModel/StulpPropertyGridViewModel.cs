/*
 * Builds the collapsed property-grid entry for Stulp machinings of one principle type. A
 * StulpGroupPropertyGridViewModel holds the rows and is shown as this entry's content. Its
 * favourite, image-shift and remove clicks are routed to handlers of the base class.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    [Obsolete("Not used anymore")]
    public class StulpPropertyGridViewModel : BearbeitungPropertyGridViewModel
    {
        public StulpPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list)
        {
            Type = type;

            // Only KMS and MVK get a Stulp image here; any other type leaves Image as the base
            // class set it.
            switch (type)
            {
                case (BearbeitungPrinzType.KMS):
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_STULPE);
                    break;

                case (BearbeitungPrinzType.MVK):
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_STULPE);
                    break;
            }

            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            Collection = new StulpGroupPropertyGridViewModel(name, Type, BearbeitungType.STULP, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ, list);
            Collection.OnFavoritClick += _collection_OnFavoritClick;
            Collection.OnImageShiftClick += Collection_OnImageShiftClick;
            Collection.ChildNum = childNum;

            BaseLabel = Translate(5053, "Stulp");
            Collection.OnRemoveClick += Handler_OnRemoveClick;
            OnNewButtonClick += NewButtonClickMethod;

            // The row count is read once, at construction; if BaseLabel is "Stulp" and the group
            // has 3 rows, the label is "Stulp (3)".
            Label = String.Format("{0} ({1})", BaseLabel, Collection.RowCollection.Count);
            // The id is built from the type, STULP and childNum, the values also given to the
            // group.
            SetUniqueId(Type, BearbeitungType.STULP, childNum);

            SnapIn = Collection;
            IsExpanded = false;
        }

        private void Collection_OnImageShiftClick(object sender, EventArgs e)
        {
            OnImageShiftClickMethod(sender, e);
        }

        private void _collection_OnFavoritClick(object sender, EventArgs e)
        {
            // Passes this view model in place of the sender, unlike the image-shift handler, which
            // forwards the original sender.
            OnFavoritClickMethod(this);
        }
    }
}
