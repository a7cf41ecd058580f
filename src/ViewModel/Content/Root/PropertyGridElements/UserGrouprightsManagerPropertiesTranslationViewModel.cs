/*
 * Supplies the translated column headings, Name and visibility, for the user-group property grid.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class UserGrouprightsManagerPropertiesTranslationViewModel : ViewModelBaseTranslate
    {
        //1219	Name
        public string Name { get { return Translate(1219, "Name"); } }

        //4427	Sichtbarkeit
        public string Visibility { get { return Translate(4427, "Sichtbarkeit"); } }

    }
}
