/*
 * Builds the property-grid section for circular pockets. KreistaschenPropertyGridViewModel picks
 * an icon by prinzType and creates a KreistaschenGroupPropertyGridViewModel with the three preset
 * dimensions and the list. It relays the group's favorite, image-shift and remove events, shows
 * the row count in its label and hosts the group as its SnapIn. The group sets itself up in its
 * constructor by calling Init, SetBearbeitungCollection and FillPropertyGrid in that order. The
 * translation class supplies the column captions.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel {
    [Obsolete("Not used anymore")]
    public class KreistaschenGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel {

        /// <summary>
        /// The three vorgabemasse values go straight to Init together with the names and types. The
        /// list is set before FillPropertyGrid, so the grid is filled once the collection exists.
        /// </summary>
        public KreistaschenGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, BearbeitungType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list) {
            Init(mvkName, prinzType, type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            SetBearbeitungCollection(list);
            FillPropertyGrid(mvkName);
        }
        
    }

    [Obsolete("Not used anymore")]
    public class KreistaschenGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate {

        /// <summary>
        /// Keys 9451, 9446 to 9448 and 9450 are the same as in the other translation view models in
        /// this folder, so these captions match theirs.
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
                return Translate(9458, "[WZ]");
            }
        }

        public string DurchMesser {
            get {
                return Translate(9450, "[DIA]");
            }
        }

        public string Tiefe {
            get {
                return Translate(9458, "[WZ]");
            }
        }

    }

    [Obsolete("Not used anymore")]
    public class KreistaschenPropertyGridViewModel : BearbeitungPropertyGridViewModel {

        #region Constructor

        public KreistaschenPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list) {
            Type = type;
            // Only KMS and MVK set an image. Any other prinzType leaves Image at whatever the base
            // class holds.
            switch (type) {
                case BearbeitungPrinzType.KMS:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_KTASCHE);
                    break;
                case BearbeitungPrinzType.MVK:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_KTASCHE);
                    break;
            }
            ExpanderButtons = PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.NEW;

            // Built with BearbeitungType.KREIS. SetUniqueId below is given the same type,
            // prinzType and childNum, so the id matches the collection it hosts.
            Collection = new KreistaschenGroupPropertyGridViewModel(name, Type, BearbeitungType.KREIS, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ, list);
            Collection.OnFavoritClick += _collection_OnFavoritClick;

            Collection.OnImageShiftClick += Collection_OnImageShiftClick;

            // ChildNum is written to the collection directly, in addition to being passed into the
            // group's constructor.
            Collection.ChildNum = childNum;

            BaseLabel = Translate(5054, "Kreistaschen");

            Collection.OnRemoveClick += Handler_OnRemoveClick;

            OnNewButtonClick += NewButtonClickMethod;

            // Collection must be assigned before this line. The count is taken once, so two rows
            // give the base label plus " (2)", and the label does not follow later changes on its
            // own.
            Label = $"{BaseLabel} ({Collection.RowCollection.Count})";
            SetUniqueId(Type, BearbeitungType.KREIS, childNum);

            SnapIn = Collection;

            // The section starts collapsed.
            IsExpanded = false;
        }

        private void Collection_OnImageShiftClick(object sender, EventArgs e) {
            OnImageShiftClickMethod(sender, e);
        }

        /// <summary>
        /// Forwards this section, not the sender, so the favorite handling sees the outer view
        /// model.
        /// </summary>
        private void _collection_OnFavoritClick(object sender, EventArgs e) {
            OnFavoritClickMethod(this);
        }
        #endregion Constructor

    }
}
