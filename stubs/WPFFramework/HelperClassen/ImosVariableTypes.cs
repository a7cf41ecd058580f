// Stand-in for WPFFramework.HelperClassen.ImosVariableTypes: the kinds of variable values (a variable's Typ) the code tells apart.
namespace WPFFramework.HelperClassen
{
    public enum ImosVariableTypes
    {
        /// <summary>The value is a file name.</summary>
        Dateiname = 1001,
    }
}
