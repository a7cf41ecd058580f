/*
 * Supplies the captions for the raw-material grid, each fetched through the inherited Translate
 * with a numeric key and German text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class RawMatTranslationPropertyGridViewModel : ViewModelBaseTranslate
    {
        public string PlatteX => Translate(9564, "Platte in X");
        public string PlatteY => Translate(9565, "Platte in Y");
        public string Maserung => Translate(9379, "Maserung");
        public string LabelPrio => Translate(8131, "Priorität");
    }
}
