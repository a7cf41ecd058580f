/*
 * Builds the property-grid section for lock cases. SchlosskastenPropertyGridViewModel picks an
 * icon by prinzType and creates a SchlosskastenGroupPropertyGridViewModel from the preset
 * dimensions and the list. It relays the group's favorite, image-shift and remove events, puts the
 * row count in its label and hosts the group as its SnapIn. The group sets itself up in its
 * constructor by calling Init, SetBearbeitungCollection and FillPropertyGrid in that order. The
 * translation class supplies the same captions, with the same keys, as the rectangular-pocket
 * translations.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel {
    [Obsolete("Not used anymore")]
    public class SchlosskastenGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel {

        #region Constructor

        /// <summary>
        /// The preset dimensions go to Init. The list is set before FillPropertyGrid, so the grid
        /// is filled from the collection that was just assigned.
        /// </summary>
        public SchlosskastenGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, BearbeitungType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list ) {
            Init(mvkName, prinzType, type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            SetBearbeitungCollection(list);
            FillPropertyGrid(mvkName);
        }
        #endregion Constructor

    }

    [Obsolete("Not used anymore")]
    public class SchlosskastenGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate {

        /// <summary>
        /// Every key in this class is the same as in
        /// RechtecktaschenGroupPropertyGridTranslationViewModel, so the two sections show identical
        /// captions.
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
    public class SchlosskastenPropertyGridViewModel : BearbeitungPropertyGridViewModel {

        #region Constructor

        public SchlosskastenPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list) {
            Type = type;
            // Only KMS and MVK set an image. Any other prinzType keeps the base class's Image.
            switch (type) {
                case BearbeitungPrinzType.KMS:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_SKASTEN);
                    break;
                case BearbeitungPrinzType.MVK:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_SKASTEN);
                    break;
            }

            ExpanderButtons = PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.NEW;

            // Built with BearbeitungType.SCHLOSS. SetUniqueId below is given the same type,
            // prinzType and childNum.
            Collection = new SchlosskastenGroupPropertyGridViewModel(name, Type, BearbeitungType.SCHLOSS, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ, list);
            Collection.OnFavoritClick += _collection_OnFavoritClick;

            Collection.OnImageShiftClick += Collection_OnImageShiftClick;

            // ChildNum is written to the collection directly, in addition to being passed through
            // its constructor.
            Collection.ChildNum = childNum;

            BaseLabel = Translate(5052, "Schlosskästen");

            Collection.OnRemoveClick += Handler_OnRemoveClick;

            OnNewButtonClick += NewButtonClickMethod;

            // The row count is read once, here. With two rows the label is the base label plus "
            // (2)". Collection must be assigned before this line.
            Label = $"{BaseLabel} ({Collection.RowCollection.Count})";
            
            SetUniqueId(Type, BearbeitungType.SCHLOSS, childNum);

            SnapIn = Collection;

            // The section starts collapsed.
            IsExpanded = false;
        }

        private void Collection_OnImageShiftClick(object sender, EventArgs e) {
            OnImageShiftClickMethod(sender, e);
        }

        /// <summary>
        /// Passes this section, not the sender, so the favorite handling receives the outer view
        /// model.
        /// </summary>
        private void _collection_OnFavoritClick(object sender, EventArgs e) {
            OnFavoritClickMethod(this);
        }
        #endregion Constructor
    }
}
