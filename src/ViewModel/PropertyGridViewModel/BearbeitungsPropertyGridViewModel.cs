/*
 * Builds the group node for Bearbeitungen of a prinz type. The constructor picks the icon and
 * creates a BearbeitungsGroupPropertyGridViewModel over the given list. It wires favorite,
 * image-shift, remove and new-button events and labels the node with its row count. Finally it
 * sets the unique id and shows the collection as SnapIn, with the node collapsed.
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
    public class BearbeitungsPropertyGridViewModel : BearbeitungPropertyGridViewModel
    {
        public BearbeitungsPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list)
            : base()
        {
            Type = type;
            // Only KMS and MVK assign an icon; any other prinz type leaves Image as the base set
            // it.
            switch (type)
            {
                case BearbeitungPrinzType.KMS:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_GRUPPE);
                    break;
                case BearbeitungPrinzType.MVK:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_GRUPPE);
                    break;
            }
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            Collection = new BearbeitungsGroupPropertyGridViewModel(name, Type, BearbeitungType.Bearbeitungen, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ, list);
            Collection.OnFavoritClick += _collection_OnFavoritClick;
            Collection.OnImageShiftClick += Collection_OnImageShiftClick;
            Collection.ChildNum = childNum;

            // Translation 5050, with "Bearbeitungsgruppen" as the fallback text.
            BaseLabel = Translate(5050, "Bearbeitungsgruppen");

            Collection.OnRemoveClick += Handler_OnRemoveClick;
            OnNewButtonClick += NewButtonClickMethod;


            // With the fallback text and two rows this reads "Bearbeitungsgruppen (2)".
            // SetCopyPasteValue rebuilds it in the same way.
            Label = $"{BaseLabel} ({Collection.RowCollection.Count})";

            // childNum is passed as the nr argument.
            SetUniqueId(Type, BearbeitungType.Bearbeitungen, childNum);
            SnapIn = Collection;
            IsExpanded = false;
        }

        /// <summary>
        /// Forwards to the base, which re-raises OnImageShiftClick with this node as sender.
        /// </summary>
        private void Collection_OnImageShiftClick(object sender, EventArgs e)
        {
            base.OnImageShiftClickMethod(sender, e);
        }

        private void _collection_OnFavoritClick(object sender, EventArgs e)
        {
            OnFavoritClickMethod(this);
        }
    }
}
