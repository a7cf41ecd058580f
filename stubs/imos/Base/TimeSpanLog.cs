// Stand-in for imos.Base.TimeSpanLog: logs a text with the time passed since the previous entry; an instance logs the start and (Dispose) the end of a step.
using System;
using System.Diagnostics;

namespace imos.Base
{
    public class TimeSpanLog : IDisposable
    {
        private static readonly Stopwatch _watch = Stopwatch.StartNew();
        private static TimeSpan _last;
        private readonly string _text;

        /// <summary>Logs the start of <paramref name="text"/>; Dispose logs its end.</summary>
        public TimeSpanLog(string text)
        {
            _text = text;
            TimeLog(text + "...");
        }

        public void Dispose()
        {
            TimeLog(_text + " complete.");
        }

        public static void TimeLog(string text)
        {
            lock (_watch)
            {
                TimeSpan now = _watch.Elapsed;
                Trace.WriteLine(string.Format("{0} (+{1:F1} ms) {2}", now, (now - _last).TotalMilliseconds, text));
                _last = now;
            }
        }
    }
}
