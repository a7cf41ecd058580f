/*
 * Supplies the ribbon bar's captions: each property calls Translate with an id and fallback text
 * every time it is read.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    public class VariableRibbonBarTranslationViewModel : ViewModelBaseTranslate
    {
        public string ExportLabel => Translate(26016, "Sichern");
        public string ImportLabel => Translate(26017, "Laden");

        public string ApplyLabel => Translate(7060, "Übernehmen");
        public string DiscardLabel => Translate(6931, "Schließen");

        public string ToggleExpandLabel => Translate(26002, "Expand/Collapsed");
        public string ToggleDetailsLabel => Translate(9247, "Details");

        public string CreateArticleXmlLabel => Translate(26018, "Create Article XML");

        public string SaveLabel => Translate(11421, "Speichern");
        public string NewVariableLabel => Translate(19230, "Neue Variable");
		public string NewVariableFamilyLabel => Translate(26063, "Neue Familie");
		public string DeleteLabel => Translate(7907, "Löschen");

        public string SelectGlobalSpecsLabel => Translate(24213, "Allgemeine Spezifikation");
        public string SelectDetailSpecsLabel => Translate(24214, "Detailspezifikation");

        public string FeedbackLabel => Translate(30125, "Feedback");

        public string ResolveSpecConflictsLabel => Translate(31069, "Konflikte bereinigen");
        /// <summary>
        /// The longer text that accompanies ResolveSpecConflictsLabel; like every entry here, it is
        /// passed to Translate as the fallback.
        /// </summary>
        public string ResolveSpecConflictsTt => Translate(31070, "Einige Werte aus der Quelle passen nicht zu den eingestellten Auftragswerten. Die betroffenen Werte sind in der Spalte Quelle mit einem \"*\" gekennzeichnet. Mit diesem Button werden diese Werte nun automatisch korrigiert.");
    }
}
