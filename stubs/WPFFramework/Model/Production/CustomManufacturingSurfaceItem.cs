// Stand-in for WPFFramework.Model.Production.CustomManufacturingSurfaceItem: a surface of an imported manufacturing order, with the surface it is replaced by (the values as read from the import, as text).
namespace WPFFramework.Model.Production
{
    public class CustomManufacturingSurfaceItem
    {
        public imos.Data.Model.Basisdaten.Surface NewSurface { get; set; }

        public string NewSurfaceName { get; set; }

        public int SurfaceAction { get; set; }

        public string SurfaceBestellnummer { get; set; }

        public string SurfaceDescription1 { get; set; }

        public string SurfaceDescription2 { get; set; }

        public string SurfaceGrain { get; set; }

        public string SurfaceIndex { get; set; }

        public string SurfaceMachiningClass { get; set; }

        public string SurfaceName { get; set; }

        public string SurfaceOffsetX { get; set; }

        public string SurfaceOffsetY { get; set; }

        public string SurfaceProducer { get; set; }

        public string SurfaceThickness { get; set; }
    }
}
