/*
 * Supplies the translated labels for number, name and comment, each looked up by message number
 * with a German default text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariablesListValuesTranslationViewModel : ViewModelBaseTranslate
    {
        public string Nr
        {
            get
            {
                return Translate(6203, "Nr.");
            }
        }
        public string NameLabel
        {
            get
            {
                return Translate(1219, "Name");
            }
        }
        public string CommentLabel
        {
            get
            {
                return Translate(1225, "Kommentar");
            }
        }
    }
}
