/*
 * Supplies two translated captions, each looked up by text id with a fallback text for when no
 * translation is found.
 */
using ElementManagerControl.HelperClassen;
using imos.Base;
using imos.Data;


namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class VerbinderMerkmaleTranslationPropertyGridViewModel : WPFFramework.HelperClassen.ViewModelBaseTranslate
    {
        public string Value { get { return Translate( 4126, "Wert" ); } }
        public string Hinzufugen { get { return Translate( 4134, "Merkmal" ); } }
    }
}
