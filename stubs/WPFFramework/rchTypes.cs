// Stand-in for WPFFramework.rchTypes: the kinds of entries of the change log (the value the code names).
namespace WPFFramework
{
    public enum rchTypes
    {
        CHANGE = 2,
    }
}
