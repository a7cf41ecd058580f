namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    /// <summary>
    /// One part of the barcode content of a layout: built like a file-name part (fixed text, whole
    /// attribute, its start or its end), from the attributes of the layout's object level.
    /// </summary>
    public class BarcodeContentItemViewModel : BarcodeFileNameItemViewModel
    {
        public BarcodeContentItemViewModel(imos.Data.Model.Basisdaten.IBarcodeContentAttr contentAttr, int condType, int objectLevel)
            : base(contentAttr, condType)
        {
            ObjectLevel = objectLevel;
        }

        /// <summary>The object level of the layout (assembly, component ...), which decides CondType.</summary>
        public int ObjectLevel { get; set; }
    }
}
