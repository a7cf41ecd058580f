// Stand-in for WPFFramework.ReturnValues.ImosApiReturn: the results of the host API's dialogs (the values the code names).
namespace WPFFramework.ReturnValues
{
    public enum ImosApiReturn
    {
        OK = 1,
    }
}
