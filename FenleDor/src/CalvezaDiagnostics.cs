/*
 * Runs the action directly and ignores the tag and message; calls to the first overload are
 * dropped outside DEBUG builds.
 */
using System.Diagnostics;

namespace FenleDor
{
	public static class CalvezaDiagnostics
	{
		[Conditional("DEBUG")]
		public static void TimeExecution(string tag, System.Action a)
		{
			a();
		}

		public static void TimeExecution(string tag, System.Action a, string message, params object[] args)
		{
			a();
		}
	}
}
