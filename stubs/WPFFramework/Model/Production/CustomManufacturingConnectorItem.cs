// Stand-in for WPFFramework.Model.Production.CustomManufacturingConnectorItem: a connector of an imported manufacturing order, with the connector it is replaced by (the values as read from the import, as text).
namespace WPFFramework.Model.Production
{
    public class CustomManufacturingConnectorItem
    {
        public string ArticleID { get; set; }

        public string Characteristic { get; set; }

        public string Color { get; set; }

        public System.Collections.Generic.Dictionary<string, string> ConnAttributes { get; set; }

        public int ConnectorAction { get; set; }

        public string ConnectorDescription1 { get; set; }

        public string ConnectorDescription2 { get; set; }

        public string ConnectorName { get; set; }

        public imos.Data.Model.Connections.ConnDesc NewConndesc { get; set; }

        public string NewConnectorName { get; set; }

        public string OrderID { get; set; }

        public string Supplier { get; set; }

        public string ValidUntil { get; set; }

        public string Weight { get; set; }
    }
}
