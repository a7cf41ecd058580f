/*
 * Supplies the labels for the barcode content rows: number, type, attribute, length and start.
 * Each property passes a numeric text id and a German default text to Translate, so it returns the
 * current translation whenever it is read.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    public class BarcodeContentCollectionTranslationViewModel : ViewModelBaseTranslate
    {
        public string Nr
        {
            get { return Translate(6203, "Nr."); }
        }

        public string AttrType
        {
            get { return Translate(25907, "Typ"); }
        }

        public string Attribute
        {
            get { return Translate(25908, "Eigenschaft"); }
        }

        public string AttributeLength
        {
            get { return Translate(30103, "Länge"); }
        }

        public string AttributeStart
        {
            get { return Translate(30102, "Start"); }
        }

    }
}
