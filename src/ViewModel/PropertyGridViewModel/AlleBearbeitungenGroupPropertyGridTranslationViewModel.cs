/*
 * Supplies the localized captions for the machining group's property grid. Each getter passes a
 * fixed text number and a fallback string to the inherited Translate, so a binding gets the
 * caption again on every read.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class AlleBearbeitungenGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate
    {
        #region init

        public string Orienterung
        {
            get
            {
                int ID = 9451;
                string text = "[OR]";

                return Translate(ID, text);
            }
        }

        public string StartPunkx
        {
            get
            {
                int ID = 9446;
                string text = "[SX]";

                return Translate(ID, text);
            }
        }

        public string StartPunky
        {
            get
            {
                int ID = 9447;
                string text = "[SY]";

                return Translate(ID, text);
            }
        }

        public string StartPunkz
        {
            get
            {
                int ID = 9448;
                string text = "[SZ]";

                return Translate(ID, text);
            }
        }

        public string Tiefe
        {
            get
            {
                int ID = 9449;
                string text = "[T]";

                return Translate(ID, text);
            }
        }

        public string DurchMesser
        {
            get
            {
                int ID = 9450;
                string text = "[DIA]";

                return Translate(ID, text);
            }
        }

        public string Bearbeitungstyp
        {
            get
            {
                // Unlike the other captions, this fallback is a plain word and not a bracketed
                // abbreviation.
                int ID = 7703;
                string text = "Bearbeitungstyp";

                return Translate(ID, text);
            }
        }
        #endregion
    }
}
