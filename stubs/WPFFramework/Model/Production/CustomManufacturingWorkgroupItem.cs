// Stand-in for WPFFramework.Model.Production.CustomManufacturingWorkgroupItem: a machining group of an imported manufacturing order with its machinings (the values as read from the import, as text).
namespace WPFFramework.Model.Production
{
    public class CustomManufacturingWorkgroupItem
    {
        public string NewWorkgroupName { get; set; }

        public int WorkgroupAction { get; set; }

        public string WorkgroupName { get; set; }

        public System.Collections.Generic.List<CustomManufacturingWorkingItem> WorkingElems { get; set; }
    }
}
