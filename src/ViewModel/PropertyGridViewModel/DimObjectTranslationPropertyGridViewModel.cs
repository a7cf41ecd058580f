/*
 * Gives the two column headers of the dimensioning object grid, each translated by id with a
 * fallback text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class DimObjectTranslationPropertyGridViewModel : ViewModelBaseTranslate
    {
        public string DimPoints => Translate(21171, "Bemassungspunkte (Objekt)");

        public string FilterCondition => Translate(21172, "Filterbedingung");
    }
}
