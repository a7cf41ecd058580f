// Stand-in for ElementDrawingEnums.DblCommandTxtE: the command numbers of the host's drawing engine (the library passes them on as int; no member is named in its code).
namespace ElementDrawingEnums
{
    public enum DblCommandTxtE
    {
    }
}
