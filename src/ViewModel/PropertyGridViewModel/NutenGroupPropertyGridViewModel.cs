/*
 * Builds the property-grid section for grooves. NutenPropertyGridViewModel picks an icon by
 * prinzType and creates a NutenGroupPropertyGridViewModel from the preset dimensions and the list.
 * It relays the group's favorite, image-shift and remove events, puts the row count in its label
 * and hosts the group as its SnapIn. The group sets itself up in its constructor by calling Init,
 * SetBearbeitungCollection and FillPropertyGrid in that order. The translation class supplies the
 * start point, end point, depth and width captions.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel {
    [Obsolete("Not used anymore")]
    public class NutenGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel {

        #region Constructor

        /// <summary>
        /// The preset dimensions go to Init with the names and types. The list is assigned before
        /// FillPropertyGrid, so the grid is filled from the collection that was just set.
        /// </summary>
        public NutenGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, BearbeitungType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list) {
            Init(mvkName, prinzType, type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            SetBearbeitungCollection(list);
            FillPropertyGrid(mvkName);
        }
        #endregion Constructor
    }

    [Obsolete("Not used anymore")]
    public class NutenGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate {

        /// <summary>
        /// The orientation, start point, depth and end point keys are the same as those in the
        /// hole-row translations. The width caption below uses its own key, 9455.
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

        public string Tiefe {
            get {
                return Translate(9449, "[T]");
            }
        }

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

        public string Breite {
            get {
                return Translate(9455, "[B]");
            }
        }
    }

    [Obsolete("Not used anymore")]
    public class NutenPropertyGridViewModel : BearbeitungPropertyGridViewModel {

        #region Constructor

        public NutenPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list) {
            Type = type;
            // Only KMS and MVK set an image. Any other prinzType keeps the base class's Image.
            switch (type) {
                case BearbeitungPrinzType.KMS:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_NUT);
                    break;
                case BearbeitungPrinzType.MVK:
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_NUT);
                    break;
            }
            ExpanderButtons = PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.NEW;

            // Built with BearbeitungType.NUT. SetUniqueId below is given the same type, prinzType
            // and childNum.
            Collection = new NutenGroupPropertyGridViewModel(name, Type, BearbeitungType.NUT, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ, list);
            Collection.OnFavoritClick += _collection_OnFavoritClick;

            Collection.OnImageShiftClick += Collection_OnImageShiftClick;

            // ChildNum is written to the collection directly, in addition to being passed through
            // its constructor.
            Collection.ChildNum = childNum;

            BaseLabel = Translate(5048, "Nuten");
            
            Collection.OnRemoveClick += Handler_OnRemoveClick;

            OnNewButtonClick += NewButtonClickMethod;
            
            // The row count is read once, at construction. With one row the label is the base
            // label plus " (1)". Collection must be assigned before this line.
            Label = $"{BaseLabel} ({Collection.RowCollection.Count})";
            SetUniqueId(Type, BearbeitungType.NUT, childNum);

            SnapIn = Collection;

            // The section starts collapsed.
            IsExpanded = false;
        }

        private void Collection_OnImageShiftClick(object sender, EventArgs e) {
            OnImageShiftClickMethod(sender, e);
        }

        /// <summary>
        /// Forwards this section rather than the sender to the favorite handling.
        /// </summary>
        private void _collection_OnFavoritClick(object sender, EventArgs e) {
            OnFavoritClickMethod(this);
        }
        #endregion Constructor

    }
}
