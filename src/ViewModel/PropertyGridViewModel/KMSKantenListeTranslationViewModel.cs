/*
 * Supplies the column captions of the edge list grid, each fetched through the inherited Translate
 * with a numeric text id and a default German text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class KMSKantenListeTranslationViewModel : ViewModelBaseTranslate
    {
        /// <summary>
        /// Each getter calls Translate again on every read; nothing is cached in this class.
        /// </summary>
        public string Nr
        {
            get { return base.Translate(6203, "Nr."); }
        }
        public string Kante
        {
            get { return base.Translate(787, "Kante"); }
        }
        public string Ubergang
        {
            get { return base.Translate(792, "Übergang"); }
        }
        public string Beschichtung
        {
            get { return base.Translate(1206, "Beschichtung"); }
        }
        public string Bearbeitung
        {
            get { return base.Translate(1481, "Bearbeitung"); }
        }
        public string Kontur
        {
            get { return base.Translate(1367, "Kontur"); }
        }
        public string Farbinformation
        {
            get { return base.Translate(7137, "Farbinformation"); }
        }
        public string Fertigungsinformationen
        {
            get { return base.Translate(7190, "Fertigungsinformationen"); }
        }
    }
}
