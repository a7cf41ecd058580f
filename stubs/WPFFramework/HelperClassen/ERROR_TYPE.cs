// Stand-in for WPFFramework.HelperClassen.ERROR_TYPE: the kinds of error that ErrorHandling reports.
namespace WPFFramework.HelperClassen
{
    public enum ERROR_TYPE
    {
        INFO,
        ET_ERROR,
        INDIFFERENT_ERROR,
        STRUCTURE_ERROR,
        ERRORTYPE_ISSUE,
    }
}
