// Stand-in for WPFFramework.Models.ConditionsData: what a condition attribute offers (its default type and value, its text and display type).
namespace WPFFramework.Models
{
    public class ConditionsData
    {
        public string Attribute { get; set; }

        public string DefaultType { get; set; }

        public string DefaultValue { get; set; }

        public int MsgNum { get; set; }

        public int ShowDataType { get; set; }
    }
}
