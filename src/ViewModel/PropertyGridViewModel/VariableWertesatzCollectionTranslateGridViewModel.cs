/*
 * Supplies the translated label for value-set names, looked up by message number with a German
 * default text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariableWertesatzCollectionTranslateGridViewModel : ViewModelBaseTranslate
    {       
        public string Name
        {
            get
            {
                return Translate(26009, "Namen der Wertesätze");
            }
        }
    }
}
