using System;
using System.Globalization;
using Lanlavik.Data.DocumentManagement.Scanner;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	/// <summary>
	/// Levée pour un type de PDF de sortie du scan qui n'est pas géré.
	/// </summary>
	[Serializable]
	public class ScannerUnmanagedPDFFormatTypeException : NotSupportedException
	{
		public ScannerUnmanagedPDFFormatTypeException(ScannerPDFFormatType formatType)
			: base(string.Format(CultureInfo.InvariantCulture, "The scanner PDF format type '{0}' is not managed.", formatType))
		{
		}
	}
}
