/*
 * Supplies the translated captions for the connection type attribute grid; each read-only property
 * calls Translate with a message number and a German default text for value, attributes, sort
 * direction and sort priority.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class VerbinderTypMerkmaleTranslationPropertyGridViewModel : ViewModelBaseTranslate
    {
        public string Value
        {
            get
            {
                return Translate(4126, "Wert");
            }
        }
        public string Hinzufugen
        {
            get
            {
                return Translate(4116, "Merkmale");
            }
        }
        public string SortDirection
        {
            get
            {
                return Translate(4177, "Sortierreihenfolge");
            }
        }
        public string SortPrio
        {
            get
            {
                return Translate(4178, "Sortierpriorität");
            }
        }
    }
}
