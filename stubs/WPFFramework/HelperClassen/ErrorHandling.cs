// Stand-in for WPFFramework.HelperClassen.ErrorHandling: collects error texts and shows them to the user together.
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace WPFFramework.HelperClassen
{
    public class ErrorHandling
    {
        private static ErrorHandling _instance;

        private readonly List<KeyValuePair<ERROR_TYPE, string>> _errors = new List<KeyValuePair<ERROR_TYPE, string>>();

        /// <summary>The one error handler of the process.</summary>
        public static ErrorHandling GetErrorHandling()
        {
            return _instance ?? (_instance = new ErrorHandling());
        }

        /// <summary>Records <paramref name="message"/>; ShowErrors shows what was recorded.</summary>
        public void ErrorHandler(string message, ERROR_TYPE type = ERROR_TYPE.ET_ERROR)
        {
            _errors.Add(new KeyValuePair<ERROR_TYPE, string>(type, message));
        }

        public int ErrorCount()
        {
            return _errors.Count;
        }

        public void ClearErrors()
        {
            _errors.Clear();
        }

        /// <summary>Shows the recorded errors in one box, as information when all are INFO, and forgets them.</summary>
        public void ShowErrors(string title)
        {
            if (_errors.Count == 0)
                return;
            var image = _errors.All(e => e.Key == ERROR_TYPE.INFO) ? MessageBoxImage.Information : MessageBoxImage.Error;
            string text = string.Join("\n", _errors.Select(e => e.Value));
            _errors.Clear();
            new MessageBoxHelper(string.IsNullOrEmpty(title) ? Translation.Translate(99999, "<PRODUCTNAME>") : title, text, image).ShowOKBox();
        }
    }
}
