/*
 * Supplies the translated labels for the package list (package, version and comment), each looked
 * up by a text id with the German text passed as the fallback.
 */
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class DatabasePackagesCollectionTranslationViewModel : ViewModelBaseTranslate
    {
        public string SetLabelPackage
        {
            get { return Translate(19549, "Datenpaket"); }
        }

        public string SetLabelVersion
        {
            get { return Translate(1253, "Version"); }
        }

        public string SetLabelComment
        {
            get { return Translate(7196, "Kommentar"); }
        }
    }
}
