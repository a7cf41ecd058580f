// Stand-in for WPFFramework.Model.Production.CustomManufacturingWorkingItem: a machining of a machining group of an imported manufacturing order (the values as read from the import, as text).
namespace WPFFramework.Model.Production
{
    public class CustomManufacturingWorkingItem
    {
        public string WorkgroupContour { get; set; }

        public string WorkgroupDepth { get; set; }

        public string WorkgroupDiameter { get; set; }

        public string WorkgroupEndform { get; set; }

        public string WorkgroupIMode { get; set; }

        public string WorkgroupInfo1 { get; set; }

        public string WorkgroupInfo2 { get; set; }

        public string WorkgroupLength { get; set; }

        public string WorkgroupMachineclass { get; set; }

        public string WorkgroupORX { get; set; }

        public string WorkgroupORY { get; set; }

        public string WorkgroupORZ { get; set; }

        public string WorkgroupPX { get; set; }

        public string WorkgroupPY { get; set; }

        public string WorkgroupPZ { get; set; }

        public string WorkgroupProfil { get; set; }

        public string WorkgroupRadius { get; set; }

        public string WorkgroupSequence { get; set; }

        public string WorkgroupType { get; set; }

        public string WorkgroupWGType { get; set; }

        public string WorkgroupWidth { get; set; }
    }
}
