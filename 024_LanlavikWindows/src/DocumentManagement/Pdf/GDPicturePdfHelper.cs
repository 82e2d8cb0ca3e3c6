/*
 * Registers and resolves the PDF print service. The static constructor runs once, before the first
 * use of the class. It registers the not-implemented service type under that type's DescriptionId,
 * then binds this class's service id to a type in a separately loaded assembly, with preload
 * requested and replacement refused. Each read of the property resolves that id again through
 * DocumentServiceHelper.
 */
namespace Lanlavik.Windows.DocumentManagement.Pdf
{
  internal static class GDPicturePdfHelper
  {

        private const string GDPicturePDFServiceDescriptionId = "GDPicturePdfService";
        
        static GDPicturePdfHelper()
        {
            DocumentServiceHelper<IGDPicturePdfService>.Description.RegisterType(typeof(GDPicturePdfServiceForNotImplemented), GDPicturePdfServiceForNotImplemented.DescriptionId, true);
            DocumentServiceHelper<IGDPicturePdfService>.RegistrerServiceDescription("ZALNETRO.Windows.DocumentManagement", "Lanlavik.Windows.DocumentManagement.Pdf.InternalGDPicturePdfService", true, false, GDPicturePDFServiceDescriptionId);
        }
    
        public static IGDPicturePdfService GDPicturePdfService
        {
            get
            {
                IGDPicturePdfService result = DocumentServiceHelper<IGDPicturePdfService>.GetService(GDPicturePDFServiceDescriptionId);
                return result;
            }
        }  
  }
}
