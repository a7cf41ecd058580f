/*
 * Supplies translated text for the program-name attribute grid. Each getter passes a numeric text
 * id and a German default string to the inherited Translate. The lookup runs again on every read
 * and is never cached, so a maintainer adding a label only needs another getter of the same shape.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMMachineProgramNameCollectionTranslationViewModel : ViewModelBaseTranslate
    {
        public string Nr
        {
            get
            {
                return Translate(6203, "Nr.");
            }
        }

        public string AttrType
        {
            get
            {
                return Translate(25907, "Typ");
            }
        }
        public string Attribute
        {
            get
            {
                return Translate(25908, "Eigenschaft");
            }
        }

        public string AttributeLength
        {
            get
            {
                return Translate(30103, "Länge");
            }
        }

        public string AttributeStart
        {
            get
            {
                return Translate(30102, "Start");
            }
        }
    }
}
