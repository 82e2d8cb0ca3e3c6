using System.Printing;
using System.Windows.Controls;

namespace Lanlavik.Reporting.Windows.Controls
{
	/// <summary>
	/// The system printer setup dialog, opened on the print queue and ticket given; on OK they
	/// hold the user's choice.
	/// </summary>
	internal class Win32PrinterSetupDialog
	{
		public PrintQueue PrintQueue { get; set; }

		public PrintTicket PrintTicket { get; set; }

		public bool ShowDialog()
		{
			var dialog = new PrintDialog();
			if (PrintQueue != null)
				dialog.PrintQueue = PrintQueue;
			if (PrintTicket != null)
				dialog.PrintTicket = PrintTicket;
			if (dialog.ShowDialog() != true)
				return false;
			PrintQueue = dialog.PrintQueue;
			PrintTicket = dialog.PrintTicket;
			return true;
		}
	}
}
