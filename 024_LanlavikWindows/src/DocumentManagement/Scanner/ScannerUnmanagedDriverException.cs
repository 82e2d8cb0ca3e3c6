using System;
using System.Globalization;
using Lanlavik.Data.DocumentManagement.Scanner;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	/// <summary>
	/// Levée pour un pilote de scanner qui n'est pas géré.
	/// </summary>
	[Serializable]
	public class ScannerUnmanagedDriverException : NotSupportedException
	{
		public ScannerUnmanagedDriverException(ScannerDriver driver)
			: base(string.Format(CultureInfo.InvariantCulture, "The scanner driver '{0}' is not managed.", driver))
		{
		}
	}
}
