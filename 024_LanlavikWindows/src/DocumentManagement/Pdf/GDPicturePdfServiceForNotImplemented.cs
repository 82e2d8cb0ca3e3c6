/*
 * PDF service implementation that never prints. After checking that the file path and document
 * name are non-empty, it returns a BusinessResult holding a single not-implemented error from
 * framework resources. GDPicturePdfHelper registers this type under DescriptionId.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data;
namespace Lanlavik.Windows.DocumentManagement.Pdf
{
  public class GDPicturePdfServiceForNotImplemented : IGDPicturePdfService
  {
    #region Implementation of IGDPicturePdfService
    public const string DescriptionId = "GDPicturePdfServiceForNotImplemented";
    public BusinessResult Print(string filePath, string documentName, PrinterSettings printerSettings)
    {
      // The argument checks run before any result is built.
      Requires.NotNullOrEmpty(filePath, "filePath");
      Requires.NotNullOrEmpty(documentName, "documentName");      
       
      BusinessResult result = new BusinessResult();
      result.AddError(BusinessErrorKinds.DocumentManagementRef.GDPicturePdfNotImplemented, ResourceTypes.Framework, "DocumentManagement.GDPicturePdf.GDPicturePdfNotImplemented");                    
      return result;
    }    
    #endregion
  }
}
