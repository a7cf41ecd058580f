/*
 * Supplies the short column captions of the hole group. Each property returns Translate for a
 * fixed id, with the bracketed text as fallback.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    [System.Obsolete("Not used anymore", false)]
    public class BohrloecherGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate
    {
        /// <summary>
        /// Id 9451, fallback "[OR]"; ids 9446 to 9450 serve the properties below.
        /// </summary>
        public string Orienterung
        {
            get { return base.Translate(9451, "[OR]"); }
        }
        public string StartPunkx
        {
            get { return base.Translate(9446, "[SX]"); }
        }
        public string StartPunky
        {
            get { return base.Translate(9447, "[SY]"); }
        }
        public string StartPunkz
        {
            get { return base.Translate(9448, "[SZ]"); }
        }
        public string Tiefe
        {
            get { return base.Translate(9449, "[T]"); }
        }
        public string DurchMesser
        {
            get { return base.Translate(9450, "[DIA]"); }
        }

    }
}
