/*
 * Builds the property-grid section for rectangular pockets. RechtecktaschenPropertyGridViewModel
 * picks an icon by prinzType and creates a RechtecktaschenGroupPropertyGridViewModel from the
 * preset dimensions and the list. It relays the group's favorite, image-shift and remove events,
 * puts the row count in its label and hosts the group as its SnapIn. The group sets itself up in
 * its constructor by calling Init, SetBearbeitungCollection and FillPropertyGrid in that order.
 * The translation class supplies the start point, size, depth and corner radius captions.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel {
    [Obsolete("Not used anymore")]
    public class RechtecktaschenGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel {

        #region Constructor

        /// <summary>
        /// Init gets the preset dimensions, then the list is set, and FillPropertyGrid runs last,
        /// so the grid is filled after the collection exists.
        /// </summary>
        public RechtecktaschenGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, BearbeitungType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list ) {
            Init(mvkName, prinzType, type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            SetBearbeitungCollection(list);
            FillPropertyGrid(mvkName);
        }
        #endregion Constructor

    }

    [Obsolete("Not used anymore")]
    public class RechtecktaschenGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate {

        public string Orienterung {
            get {
                return Translate(9451, "[OR]");
            }
        }

        public string StartPunkx {
            get {
                return Translate(9446, "[SX]");
            }
        }

        public string StartPunky {
            get {
                return Translate(9447, "[SY]");
            }
        }

        public string StartPunkz {
            get {
                return Translate(9448, "[SZ]");
            }
        }

        /// <summary>
        /// Keys 9456 to 9459 are the same in the Schlosskasten and Stulp translations, so those
        /// sections show identical size and radius captions.
        /// </summary>
        public string Lange {
            get {
                return Translate(9456, "[WX]");
            }
        }

        public string Breite {
            get {
                return Translate(9457, "[WY]");
            }
        }

        public string Tiefe {
            get {
                return Translate(9458, "[WZ]");
            }
        }

        public string EckeRadius {
            get {
                return Translate(9459, "[R]");
            }
        }

    }

    [Obsolete("Not used anymore")]
    public class RechtecktaschenPropertyGridViewModel : BearbeitungPropertyGridViewModel {

        #region Constructor

        public RechtecktaschenPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list) {
            Type = type;
            // Only KMS and MVK set an image. Any other prinzType leaves Image unchanged.
            switch (type) {
                case BearbeitungPrinzType.KMS:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_RTASCHE);
                    break;
                case BearbeitungPrinzType.MVK:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_RTASCHE);
                    break;
            }
            
            ExpanderButtons = PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.NEW;

            // Built with BearbeitungType.RTASCHE, the same value passed to SetUniqueId below.
            Collection = new RechtecktaschenGroupPropertyGridViewModel(name, Type, BearbeitungType.RTASCHE, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ, list);
            Collection.OnFavoritClick += _collection_OnFavoritClick;

            Collection.OnImageShiftClick += Collection_OnImageShiftClick;

            // ChildNum is written to the collection directly, in addition to being passed to its
            // constructor.
            Collection.ChildNum = childNum;

            BaseLabel = Translate(5055, "Rechtecktaschen");
            
            Collection.OnRemoveClick += Handler_OnRemoveClick;

            OnNewButtonClick += NewButtonClickMethod;

            // The count is read once, at construction, so Collection must be assigned first. With
            // five rows the label is the base label plus " (5)".
            Label = $"{BaseLabel} ({Collection.RowCollection.Count})";
            SetUniqueId(Type, BearbeitungType.RTASCHE, childNum);

            SnapIn = Collection;

            // The section starts collapsed.
            IsExpanded = false;
        }

        private void Collection_OnImageShiftClick(object sender, EventArgs e) {
            OnImageShiftClickMethod(sender, e);
        }

        /// <summary>
        /// Forwards this section instead of the sender, so the favorite handling sees the outer
        /// view model.
        /// </summary>
        private void _collection_OnFavoritClick(object sender, EventArgs e) {
            OnFavoritClickMethod(this);
        }
        #endregion Constructor
    }
}
