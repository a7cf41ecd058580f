// Stand-in for WPFFramework.elementTypes: the kinds of order-tree entries (the value the code names; a room is the project entry, type 1000001 as in the new-project dialog).
namespace WPFFramework
{
    public enum elementTypes
    {
        ROOM = 1000001,
    }
}
