/*
 * Supplies three column header captions, each run through Translate on every read.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public class ManufactoringImportDataPropertyListTranslationViewModel : ViewModelBaseTranslate
    {

        /// <summary>
        /// Read-only, with no backing field; the value is translated again each time it is read.
        /// </summary>
        public string LabelColum1
        {
            get
            {
                return Translate(6193, "Lfd.Nr."); 
            }
        }

        public string LabelColum2
        {
            get
            {
                return Translate(7737, "Quelle");
            }
        }

        public string LabelColum3
        {
            get
            {
                return Translate(7738, "Ziel");
            }
        }
    }
}
