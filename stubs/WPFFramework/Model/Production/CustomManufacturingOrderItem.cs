// Stand-in for WPFFramework.Model.Production.CustomManufacturingOrderItem: the order header of an imported manufacturing order (the values as read from the import, as text).
namespace WPFFramework.Model.Production
{
    public class CustomManufacturingOrderItem
    {
        public string Client { get; set; }

        public string Commission { get; set; }

        public string Customer { get; set; }

        public string Deliverydate { get; set; }

        public string Description { get; set; }

        public string Emplyee { get; set; }

        public string Info01 { get; set; }

        public string Info02 { get; set; }

        public string Info03 { get; set; }

        public string Info04 { get; set; }

        public string Info05 { get; set; }

        public string Info06 { get; set; }

        public string Info07 { get; set; }

        public string Info08 { get; set; }

        public string Info09 { get; set; }

        public string Info10 { get; set; }

        public string Info11 { get; set; }

        public string Info12 { get; set; }

        public string Info13 { get; set; }

        public string Info14 { get; set; }

        public string Info15 { get; set; }

        public bool IsChanged { get; set; }

        public string Itemnum { get; set; }

        public string OrderDateCreate { get; set; }

        public string OrderDateLastChange { get; set; }

        public string OrderName { get; set; }

        public string Series { get; set; }

        public string Shippingdate { get; set; }

        public string Shorttext { get; set; }
    }
}
