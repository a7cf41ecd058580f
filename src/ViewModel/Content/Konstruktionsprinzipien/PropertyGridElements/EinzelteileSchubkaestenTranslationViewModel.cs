/*
 * Exposes three read-only label texts, each built on every read by passing a numeric text ID and a
 * German default string to the inherited Translate method.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.PropertyGridElements
{
    public class EinzelteileSchubkaestenTranslationViewModel : ViewModelBaseTranslate
    {
        #region Properties

        public string LabelNr { get { return Translate(6203, "Nr"); } }
        public string LabelSeite { get { return Translate(1233, "Seite"); } }
        public string LabelIdent { get { return Translate(7190, "Fertigungsinformationen"); } }

        #endregion // Properties 
    }
}
