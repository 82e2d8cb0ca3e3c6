using System;
using System.Printing;
using System.Reflection;

namespace Lanlavik.Reporting.Printing
{
	/// <summary>
	/// Releases the print ticket manager that a print queue keeps for its user preferences.
	/// </summary>
	internal static class PrintTicketManagerHelper
	{
		/// <summary>
		/// Disposes the queue's print ticket manager, when it has opened one, so that the next
		/// queue does not reuse its user preference ticket.
		/// </summary>
		internal static void ReleasePrintTicketManager(PrintQueue printQueue)
		{
			FieldInfo field = typeof(PrintQueue).GetField("_printTicketManager", BindingFlags.Instance | BindingFlags.NonPublic);
			IDisposable printTicketManager = field == null ? null : field.GetValue(printQueue) as IDisposable;
			if (printTicketManager != null)
			{
				printTicketManager.Dispose();
				field.SetValue(printQueue, null);
			}
		}
	}
}
