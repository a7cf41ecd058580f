// Stand-in for WPFFramework.Constraints.DescriptorTypeEGrouped: the groups of the descriptor kinds.
namespace WPFFramework.Constraints
{
    public enum DescriptorTypeEGrouped : byte
    {
        Cat_Number,
        Cat_Text,
        Konstruktionprinzip,
        LinearDivision,
    }
}
