/*
 * Supplies the text labels for a variable-property view, one read-only string property per label.
 * Each getter calls the inherited Translate with a numeric text key and a German default text, so
 * views can bind to these names instead of hard-coding wording.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    /// <summary>
    /// Nothing is cached here, so every property read calls Translate again.
    /// </summary>
    public class VariablePropertyTranslationViewModel : ViewModelBaseTranslate
    {
        public string Name { get { return Translate(1219, "Name"); } }
        public string Typ { get { return Translate(1218, "Typ"); } }
        /// <summary>
        /// Despite its name, IsInOrder holds a caption string and not a flag.
        /// </summary>
        public string IsInOrder { get { return Translate(26236, "In Auftrag vorhanden"); } }
        public string Vorgabewert { get { return Translate(1215, "Vorgabewert"); } }
        public string Auftragswert { get { return Translate(1224, "Auftragswert"); } }
        public string Articelwert { get { return Translate(26052, "Artikelwert"); } }
        public string Category { get { return Translate(9199, "Kategorie"); } }
        public string Optinfo { get { return Translate(1225, "Kommentar"); } }
        public string Variiert { get { return Translate(26031, "*VARIIERT*"); } }
        public string Wertesatz { get { return Translate(26282, "Wertesatz"); } }
        public string Wertesatz2 { get { return Translate(26283, "Vergleichssatz"); } }
        public string SearchNextPlaceholder { get { return Translate(26284, "Suche/Gehe zu ..."); } }
        /// <summary>
        /// These two placeholder texts differ only by key and wording, so each empty-state message
        /// can be translated on its own.
        /// </summary>
        public string NoArticleVariablesPlaceHolder { get { return Translate(28310, "Die Artikel haben keine Variablen."); } }
        public string NoVariablesPlaceHolder { get { return Translate(28311, "Es wurden keine Variablen geladen."); } }
        public string GlobalSpecs { get { return Translate(24213, "Allgemeine Spezifikation"); } }
        public string DetailSpecs { get { return Translate(24214, "Detailspezifikation"); } }
        public string OrderVariableSpecs { get { return Translate(30120, "Quelle"); } }
        public string IsInSpec { get { return Translate(30118, "Verwendet"); } }
        public string SpecValue { get { return Translate(30119, "Wert"); } }
        /// <summary>
        /// The German default and the label name are the same word here, but the key still allows a
        /// localized text.
        /// </summary>
        public string Sticky { get { return Translate(30244, "Sticky"); } }
        
    }
}
