/*
 * Holds the group view model and the caption translations for the Stulp machining type. The group
 * sets itself up in its constructor by calling Init with the preset dimensions, setting the list,
 * and then calling FillPropertyGrid. The translation class supplies start point, size, depth and
 * corner radius captions.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel {
    [Obsolete("Not used anymore")]
    public class StulpGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel {

        #region Constructor

        /// <summary>
        /// Init runs first, then the list is assigned, and FillPropertyGrid runs last, after both.
        /// </summary>
        public StulpGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, BearbeitungType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list) {
            Init(mvkName, prinzType, type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            SetBearbeitungCollection(list);
            FillPropertyGrid(mvkName);
        }
        #endregion Constructor
    }

    [Obsolete("Not used anymore")]
    public class StulpGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate {

        /// <summary>
        /// The keys match those of the rectangular-pocket and lock-case translations, so all three
        /// show the same captions.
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
}
