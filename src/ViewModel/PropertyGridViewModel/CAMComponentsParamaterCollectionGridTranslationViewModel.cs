/*
 * Supplies the translated column captions for the component parameter grid; each property asks the
 * inherited Translate for a text by its numeric key and passes a German default text with it.
 */
using WPFFramework.HelperClassen;


namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMComponentsParamaterCollectionGridTranslationViewModel : ViewModelBaseTranslate
    {
        #region DataBinding

        public string NrLabel
        {
            // The getter calls Translate again on every read, so no caption is cached here.
            get { return Translate(6203, "Nr."); }
        }

        public string NameLabel
        {
            get { return Translate(1219, "Name"); }
        }

        public string TypLabel
        {
            get { return Translate(1040, "Typ"); }
        }

        public string ValueLabel
        {
            get { return Translate(4126, "Wert"); }
        }

        public string CommentLabel
        {
            get { return Translate(1225, "Kommentar"); }
        }
    }
        #endregion
}
