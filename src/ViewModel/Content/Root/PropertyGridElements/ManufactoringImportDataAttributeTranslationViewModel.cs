/*
 * Supplies the translated headers for the number, source, target and working-option columns, each
 * from Translate with a text id and a fallback text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class ManufactoringImportDataAttributeTranslationViewModel : ViewModelBaseTranslate
    {
        public string Nr => Translate(6203, "Nr.");

        public string LabelColum1 => Translate(7737, "Quelle");

        public string LabelColum2 => Translate(7738, "Ziel");

        public string LabelColum3 => Translate(24169, "Bearbeitungsoptionen");
    }
}
