/*
 * Builds the property-grid section for hole rows. LochreihenPropertyGridViewModel picks an icon by
 * prinzType and creates a LochreihenGroupPropertyGridViewModel from the preset dimensions and the
 * list. It relays the group's favorite, image-shift and remove events, puts the row count in its
 * label and hosts the group as its SnapIn. Unlike the other sections here, it overrides
 * Deinitialize to detach the two handlers it adds to the collection before the base cleanup runs.
 * The translation class supplies start and end point, depth, diameter and grid captions.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel {

    [Obsolete("Not used anymore")]
    public class LochreihenGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel {

        #region Constructor

        /// <summary>
        /// Init receives the names, types and the three preset dimensions first. The list is set
        /// next, and FillPropertyGrid runs last, after both.
        /// </summary>
        public LochreihenGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, BearbeitungType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list) {
            Init(mvkName, prinzType, type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            SetBearbeitungCollection(list);
            FillPropertyGrid(mvkName);
        }
        #endregion Constructor

    }

    [Obsolete("Not used anymore")]
    public class LochreihenGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate {
        #region Properties

        /// <summary>
        /// The orientation and start point keys are shared with the other translation view models
        /// in this folder, so the captions stay the same across sections.
        /// </summary>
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
        /// The end point captions use keys 9452 to 9454, the same keys the Nuten translations use.
        /// </summary>
        public string EndPunkx {
            get {
                return Translate(9452, "[EX]");
            }
        }

        public string EndPunky {
            get {
                return Translate(9453, "[EY]");
            }
        }

        public string EndPunkz {
            get {
                return Translate(9454, "[EZ]");
            }
        }

        public string Tiefe {
            get {
                return Translate(9449, "[T]");
            }
        }

        public string DurchMesser {
            get {
                return Translate(9450, "[DIA]");
            }
        }

        /// <summary>
        /// Wraps the translated text in a leading space and square brackets. With the text "RST"
        /// the result is " [RST]", which is meant to be appended to another caption.
        /// </summary>
        public string Raster {
            get {
                return $" [{Translate(11531, "RST")}]";
            }
        }

        #endregion Properties
    }

    public class LochreihenPropertyGridViewModel : BearbeitungPropertyGridViewModel {

        #region Constructor

        public LochreihenPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list) {
            Type = type;
            // Only KMS and MVK set an image. Any other prinzType leaves Image unchanged.
            switch (type) {
                case BearbeitungPrinzType.KMS:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_LREIHE);
                    break;
                case BearbeitungPrinzType.MVK:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_LREIHE);
                    break;
            }
            ExpanderButtons = PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.NEW;

            // Built with BearbeitungType.LOCHREIHE, the same value SetUniqueId receives below.
            Collection = new LochreihenGroupPropertyGridViewModel(name, Type, BearbeitungType.LOCHREIHE, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ, list);
            Collection.OnFavoritClick += _collection_OnFavoritClick;

            Collection.OnImageShiftClick += Collection_OnImageShiftClick;

            BaseLabel = Translate(5049, "Lochreihen");

            Collection.OnRemoveClick += Handler_OnRemoveClick;

            OnNewButtonClick += NewButtonClickMethod;

            // The count is read once here, so Collection must be assigned above. With four rows
            // the label is the base label plus " (4)".
            Label = $"{BaseLabel} ({Collection.RowCollection.Count})";

            Collection.ChildNum = childNum;
            SetUniqueId(Type, BearbeitungType.LOCHREIHE, childNum);

            SnapIn = Collection;

            IsExpanded = false;
        }
        #endregion Constructor

        #region Functions
        /// <summary>
        /// Removes the favorite and image-shift subscriptions made in the constructor, so the
        /// collection no longer calls into this instance, then runs the base cleanup. The null
        /// check skips the removal when no collection is set, and base.Deinitialize still runs in
        /// that case.
        /// </summary>
        protected override void Deinitialize() {
            if (Collection != null) {
                Collection.OnFavoritClick -= _collection_OnFavoritClick;
                Collection.OnImageShiftClick -= Collection_OnImageShiftClick;
            }
            base.Deinitialize();
        }
        #endregion Functions

        #region Eventhandler

        private void Collection_OnImageShiftClick(object sender, EventArgs e) {
            OnImageShiftClickMethod(sender, e);
        }

        /// <summary>
        /// Passes this section instead of the sender, so the favorite handling receives the outer
        /// view model.
        /// </summary>
        private void _collection_OnFavoritClick(object sender, EventArgs e) {
            OnFavoritClickMethod(this);
        }
        #endregion
    }
}
