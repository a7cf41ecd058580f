/*
 * Supplies the two column captions of the connection-set attribute grid, each taken from Translate
 * with a message number and a German text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class VerbindersetsMerkmaleTranslationPropertyGridViewModel : ViewModelBaseTranslate
    {
        public string Value
        {
            get { return Translate(4126, "Wert"); }
        }

        public string Hinzufugen
        {
            get { return Translate(4134, "Merkmal"); }
        }
    }
}
