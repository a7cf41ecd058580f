// Stand-in for imos.Base.TimeSpanLog: logs a text with the time passed since the previous entry.
using System;
using System.Diagnostics;

namespace imos.Base
{
    public static class TimeSpanLog
    {
        private static readonly Stopwatch _watch = Stopwatch.StartNew();
        private static TimeSpan _last;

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
