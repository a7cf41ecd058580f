// Stand-in for WPFFramework.HelperClassen.ErrorHandling: reports an error text to the user.
using System.Windows;

namespace WPFFramework.HelperClassen
{
    public class ErrorHandling
    {
        private static ErrorHandling _instance;

        /// <summary>The one error handler of the process.</summary>
        public static ErrorHandling GetErrorHandling()
        {
            return _instance ?? (_instance = new ErrorHandling());
        }

        /// <summary>Shows <paramref name="message"/>: INFO as information, every other type as an error.</summary>
        public void ErrorHandler(string message, ERROR_TYPE type)
        {
            var image = type == ERROR_TYPE.INFO ? MessageBoxImage.Information : MessageBoxImage.Error;
            new MessageBoxHelper(Translation.Translate(99999, "<PRODUCTNAME>"), message, image).ShowOKBox();
        }
    }
}
