using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Each caption is an expression-bodied property, so Translate runs again on every read rather
    /// than once; the number is the lookup key and the German text is the default passed alongside
    /// it.
    /// </summary>
    public class RibbonBarTranslationViewModel : ViewModelBaseTranslate
    {
        public string TableViewLable => Translate(19233, "Baum-/ Listenansicht");
        public string NewOrderLabel => Translate(19217, "Neuer Ordner");
        public string NewElementLabel => Translate(19223, "Neues Element");
        public string SaveLabel => Translate(11421, "Speichern");
        public string ViewHeaderLabel => Translate(4164, "Ansicht");
        public string ViewRefreshLabel => Translate(19052, "Ansicht auffrischen");
        /// <summary>
        /// Default text reads "hide" although the property is named Show; the displayed text comes
        /// from number 19224.
        /// </summary>
        public string ShowVariableList => Translate(19224, "Variablen ausblenden");
        public string ShowFavouriteList => Translate(19225, "Favoriten ausblenden");
        public string SetLabelElementManager => Translate(24059, "Datenverwaltung");
        public string RenameLabel => Translate(9307, "Umbenennen");
        public string NavigationHeaderLabel => Translate(19226, "Navigation & Ansicht");
        public string AllgemeinHeaderLabel => Translate(7505, "Allgemein");
        public string DeleteLabel => Translate(7907, "Löschen");
        public string InsertLabel => Translate(9328, "Einfügen");
        public string ClipboardHeaderLabel => Translate(19053, "Zwischenablage");
        public string CutLabel => Translate(7608, "Ausschneiden");
        public string CopyLabel => Translate(4342, "Kopieren");
        public string TransmitLabel => Translate(19227, "Übertragen");
        public string VariabelDialogLabel => Translate(19228, "Variablen Dialog");
        public string GotoContentLabel => Translate(5126, "Gehe zu Inhalt");
        public string GotoVariableLabel => Translate(19229, "Gehe zu Variable");
        public string NewVariableLabel => Translate(19230, "Neue Variable");
        public string NewVariableFamilyLabel => Translate(26063, "Neue Familie");
        public string VariablesHeaderLabel => Translate(5134, "Variablen");
        public string SearchHeaderLabel => Translate(19231, "Suche");
        public string OkLabel => Translate(7060, "Übernehmen");
        public string CancelLabel => Translate(10730, "Nicht Übernehmen");
        public string SetGroupHeader => Translate(19232, "Assignment");
        public string CloseGroupHeader => Translate(6931, "Schließen");
        /// <summary>
        /// Uses the same text number and default as OkLabel, so both captions always show the same
        /// text.
        /// </summary>
        public string ControlOkLabel => Translate(7060, "Übernehmen");
        /// <summary>
        /// Shares text number 6931 with CloseGroupHeader, so the control's cancel caption reads the
        /// same as the close group header, unlike CancelLabel.
        /// </summary>
        public string ControlCancelLabel => Translate(6931, "Schließen");
        public string SetLabelHilfe => Translate(1079, "Hilfe");
        /// <summary>
        /// Tooltip and caption use the same text number, so the help tooltip repeats the caption
        /// text.
        /// </summary>
        public string SetLabelHilfeTooltip => Translate(1079, "Hilfe");
        public string SetLabelAbout => Translate(8511, "Information");
        /// <summary>
        /// Same number as SetLabelAbout, so this tooltip repeats the caption.
        /// </summary>
        public string SetLabelAboutTooltip => Translate(8511, "Information");
        public string SetLabelErfassung => Translate(24057, "Auftragsbearbeitung");
        public string SetLabelPreview => Translate(4997, "Vorschau");
        public string FeedbackLabel => Translate(30125, "Feedback");
        public string FXFLinkLabel => Translate(5921, "FXF-Verknüpfung");
        public string CreateCatalogLabel => Translate(8714, "Katalog erzeugen");

    }
}
