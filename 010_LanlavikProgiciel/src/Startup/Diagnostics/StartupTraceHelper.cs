using System.Globalization;
using Lanlavik.Diagnostics;

namespace Lanlavik.Progiciel.Startup.Diagnostics
{
	/// <summary>
	/// Trace of the login process: while active, each call names its caller's type and method in the trace file.
	/// </summary>
	public static class StartupTraceHelper
	{
		/// <summary>
		/// Whether the login process is traced (off by default).
		/// </summary>
		public static bool IsActive { get; set; }

		/// <summary>
		/// Writes "Type.Method" to the trace when active.
		/// </summary>
		public static void WriteLine(object source, string methodName)
		{
			if (!IsActive)
			{
				return;
			}
			Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Startup: {0}.{1}", source == null ? string.Empty : source.GetType().Name, methodName));
		}
	}
}
