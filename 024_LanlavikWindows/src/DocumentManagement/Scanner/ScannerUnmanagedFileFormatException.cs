using System;
using System.Globalization;
using Lanlavik.Data.DocumentManagement.Scanner;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	/// <summary>
	/// Levée pour un format de fichier de sortie du scan qui n'est pas géré.
	/// </summary>
	[Serializable]
	public class ScannerUnmanagedFileFormatException : NotSupportedException
	{
		public ScannerUnmanagedFileFormatException(ScannerFileFormat fileFormat)
			: base(string.Format(CultureInfo.InvariantCulture, "The scanner file format '{0}' is not managed.", fileFormat))
		{
		}
	}
}
