// Stand-in for WPFFramework.Model.Production.CustomManufacturingMaterialItem: a material of an imported manufacturing order, with the material it is replaced by (the values as read from the import, as text).
namespace WPFFramework.Model.Production
{
    public class CustomManufacturingMaterialItem
    {
        public int MaterialAction { get; set; }

        public string MaterialBestellnummer { get; set; }

        public string MaterialDescription1 { get; set; }

        public string MaterialDescription2 { get; set; }

        public string MaterialGrain { get; set; }

        public string MaterialMachiningClass { get; set; }

        public string MaterialName { get; set; }

        public string MaterialOffsetX { get; set; }

        public string MaterialOffsetY { get; set; }

        public string MaterialProducer { get; set; }

        public string MaterialSurfaceIndex { get; set; }

        public string MaterialThickness { get; set; }

        public imos.Data.Model.Basisdaten.Material NewMaterial { get; set; }

        public string NewMaterialName { get; set; }
    }
}
