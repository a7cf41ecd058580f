/*
 * Builds the property-grid section for objects. ObjektePropertyGridViewModel always uses the KMS
 * object icon and creates an ObjekteGroupPropertyGridViewModel from the preset dimensions only,
 * with no list of existing entries. It relays the group's favorite and image-shift events and
 * hosts the group as its SnapIn. Unlike the other sections, its label is the plain translated text
 * with no row count, and it subscribes no remove handler. The translation class supplies the
 * orientation, start point and name captions.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel {
    [Obsolete("Not used anymore")]
    public class ObjekteGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel {

        /// <summary>
        /// No list parameter is taken, so SetBearbeitungCollection is not called between Init and
        /// FillPropertyGrid as it is in the other groups.
        /// </summary>
        public ObjekteGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, BearbeitungType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ ) {
            Init(mvkName, prinzType, type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            FillPropertyGrid(mvkName);
        }
    }

    [Obsolete("Not used anymore")]
    public class ObjekteGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate {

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
        /// Key 9203 is used only here. The other four keys are the same as in the other translation
        /// view models.
        /// </summary>
        public string Name {
            get {
                return Translate(9203, "Name");
            }
        }
    }

    [Obsolete("Not used anymore")]
    public class ObjektePropertyGridViewModel : BearbeitungPropertyGridViewModel {

        #region Constructor

        public ObjektePropertyGridViewModel(
            string name,
            BearbeitungPrinzType type,
            int childNum,
            float vorgabemasseX,
            float vorgabemasseY,
            float vorgabemasseZ

            ) {
            Type = type;
            // The KMS object image is used for every prinzType, because there is no switch on
            // type.
            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_OBJEKT);

            // Label is assigned directly instead of through BaseLabel, and no count is added, so
            // the text does not depend on Collection. That is why it can be set before the
            // collection is created.
            Label = Translate(5086, "Objekte");
            
            ExpanderButtons = PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.NEW;
            // Subscribed before Collection exists. This works because the handler is attached to
            // this section, not to the collection.
            OnNewButtonClick += NewButtonClickMethod;

            Collection = new ObjekteGroupPropertyGridViewModel(name, Type, BearbeitungType.OBJEKT, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            Collection.OnFavoritClick += _collection_OnFavoritClick;

            Collection.OnImageShiftClick += Collection_OnImageShiftClick;

            Collection.ChildNum = childNum;

            // The id uses BearbeitungType.OBJEKT, the same value the collection was built with.
            SetUniqueId(Type, BearbeitungType.OBJEKT, childNum);

            SnapIn = Collection;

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
