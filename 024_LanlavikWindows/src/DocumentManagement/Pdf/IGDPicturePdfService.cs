/*
 * Prints a file by path under a document name to the given PrinterSettings, returning the outcome
 * as a BusinessResult.
 */
using System;
using System.Drawing.Printing;

namespace Lanlavik.Windows.DocumentManagement.Pdf
{
  internal interface IGDPicturePdfService
  {
    Lanlavik.Data.BusinessResult Print(String filePath, String documentName, PrinterSettings printerSettings);
  }
}
