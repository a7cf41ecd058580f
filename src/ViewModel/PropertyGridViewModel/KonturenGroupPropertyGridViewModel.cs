/*
 * Builds the property-grid section for inner contours. KonturenPropertyGridViewModel creates a
 * KonturenGroupPropertyGridViewModel from the given list and passes the group's favorite,
 * image-shift and remove events back to itself. It shows the group's row count in its label and
 * hosts the group as its SnapIn. The group sets itself up in its own constructor by calling Init,
 * SetBearbeitungCollection and FillPropertyGrid in that order.
 * KonturenGroupPropertyGridTranslationViewModel supplies one translated caption.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel {
    [Obsolete("Not used anymore")]
    public class KonturenGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel {

        /// <summary>
        /// Unlike the other group view models in this folder, no preset dimensions are passed to
        /// Init. The list is handed over before FillPropertyGrid runs, so the grid is filled after
        /// the collection is set.
        /// </summary>
        public KonturenGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, BearbeitungType type, int childNum, ObservableCollection<IBearbeitung> list) {
            Init(mvkName, prinzType, type, childNum);
            SetBearbeitungCollection(list);
            FillPropertyGrid(mvkName);
        }

        /// <summary>
        /// Default Type of Bearbeitung
        /// </summary>
        public override BearbeitungType DefaultType {
            // Always KONTUR, whatever BearbeitungType value the constructor received.
            get {
                return BearbeitungType.KONTUR;
            }
        }

    }

    [Obsolete("Not used anymore")]
    public class KonturenGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate {

        public string Kontur {
            get {
                return Translate(1367, "Kontur");
            }
        }

    }

    [Obsolete("Not used anymore")]
    public class KonturenPropertyGridViewModel : BearbeitungPropertyGridViewModel {

        #region Constructor

        public KonturenPropertyGridViewModel(string name, BearbeitungPrinzType type, int childNum, ObservableCollection<IBearbeitung> list) {
            Type = type;
            // Uses the KMS contour image for every prinzType, because there is no switch on type
            // here as in the other sections.
            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_IKONTUR);
            
            ExpanderButtons = PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.NEW;

            Collection = new KonturenGroupPropertyGridViewModel(name, Type, BearbeitungType.KONTUR, childNum, list);
            Collection.OnFavoritClick += _collection_OnFavoritClick;

            Collection.OnImageShiftClick += Collection_OnImageShiftClick;

            BaseLabel = Translate(5138, "Innenkonturen");

            Collection.OnRemoveClick += Handler_OnRemoveClick;

            OnNewButtonClick += NewButtonClickMethod;

            // The row count is read once, at construction, so Collection must already be assigned.
            // With three rows, the label is the translated base label followed by " (3)".
            Label = $"{BaseLabel} ({Collection.RowCollection.Count})";
            SetUniqueId(Type, BearbeitungType.KONTUR, childNum);

            Collection.ChildNum = childNum;

            SnapIn = Collection;

            IsExpanded = false;
        }

        private void Collection_OnImageShiftClick(object sender, EventArgs e) {
            OnImageShiftClickMethod(sender, e);
        }

        /// <summary>
        /// Passes this section rather than the sender, so the favorite handling receives the outer
        /// view model, not the group.
        /// </summary>
        private void _collection_OnFavoritClick(object sender, EventArgs e) {
            OnFavoritClickMethod(this);
        }
        #endregion Constructor
    }
}
