// Stand-in for WPFFramework.HelperClassen.AccErrorHandling: access to the error handler of the process.
namespace WPFFramework.HelperClassen
{
    public static class AccErrorHandling
    {
        public static ErrorHandling GetErrorHandling()
        {
            return ErrorHandling.GetErrorHandling();
        }
    }
}
