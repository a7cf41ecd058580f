// Stand-in for WPFFramework.Model.Production.CustomManufacturingMappingItem: the mapping principle of an imported manufacturing order (the values as read from the import, as text).
namespace WPFFramework.Model.Production
{
    public class CustomManufacturingMappingItem
    {
        public string MappingPrinciple { get; set; }
    }
}
