// Stand-in for imos.Base.imosLogging: the host's log, written here through System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace imos.Base
{
    public static class imosLogging
    {
        public static void Log(CoderE coder, SeverityE severity, string text)
        {
            Trace.WriteLine(string.Format("{0:O} [{1}] {2}: {3}", DateTime.Now, severity, coder, text));
        }

        /// <summary>Builds the text only for the log.</summary>
        public static void Log(CoderE coder, SeverityE severity, Func<string> text)
        {
            Log(coder, severity, text());
        }

        public static void Log(CoderE coder, Exception exception, string text = null)
        {
            Log(coder, SeverityE.Error, string.IsNullOrEmpty(text) ? Convert.ToString(exception) : text + " " + exception);
        }

        public static void Log(CoderE coder, SeverityE severity, Exception exception)
        {
            Log(coder, severity, Convert.ToString(exception));
        }

        public static void LogFmt(CoderE coder, SeverityE severity, string format, params object[] args)
        {
            Log(coder, severity, args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        /// <summary>Returns the condition; when it is false the text is logged.</summary>
        public static bool CheckBool(bool condition, CoderE coder, SeverityE severity, string text)
        {
            if (!condition)
                Log(coder, severity, text);
            return condition;
        }

        public static bool CheckBoolFmt(bool condition, CoderE coder, SeverityE severity, string format, params object[] args)
        {
            if (!condition)
                LogFmt(coder, severity, format, args);
            return condition;
        }
    }
}
