/*
 * Times a stretch of code in debug builds and prints the calling method's type, its name and the
 * elapsed time to the console.
 */
using System.Diagnostics;

namespace ElementManagerControl.HelperClassen
{
	public class TimeWatch
	{
		#region Member variables

		private Stopwatch _stopwatch = new Stopwatch();

		#endregion

		#region Constructor

		public TimeWatch(bool start)
		{
			Start();
		}
		#endregion

		#region Start function
		/// <summary>
		/// Because of the Conditional attribute, calls compiled without DEBUG are removed,
		/// including the constructor's call, so release builds never start the watch or print
		/// anything.
		/// </summary>
		[Conditional("DEBUG")]
		public void Start()
		{
			_stopwatch.Start();
		}
		#endregion

		#region Stop function
		[Conditional("DEBUG")]
		public void Stop(bool showElapsed)
		{
			_stopwatch.Stop();

			// Methodenlaufzeit auf die Konsole ausgeben
			if (showElapsed)
			{
				// Frame 1 is the method that called Stop, so the output names the timed caller
				// rather than Stop itself.
				var stackTrace = new StackTrace();
				System.Console.WriteLine("Methode {0}.{1} => Laufzeit: {2}", stackTrace.GetFrame(1).GetMethod().DeclaringType.Name,
										 stackTrace.GetFrame(1).GetMethod().Name, _stopwatch.Elapsed);
			}
		}
		#endregion
	}
}
