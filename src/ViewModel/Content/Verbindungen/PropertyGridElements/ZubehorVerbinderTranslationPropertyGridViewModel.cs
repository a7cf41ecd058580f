/*
 * Supplies the two column captions Zubehor and Bestellmenge for the connector accessory grid, each
 * from Translate with a message number and a German text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class ZubehorVerbinderTranslationPropertyGridViewModel : ViewModelBaseTranslate
    {
        public string Zubehor
        {
            get
            {
                return Translate(1276, "Verbinder");
            }
        }

        public string Bestellmenge
        {
            get
            {
                return Translate(19824, "Bestellmenge");
            }
        }

    } 
}
