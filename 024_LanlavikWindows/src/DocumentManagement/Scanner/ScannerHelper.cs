/*
 * Static access point to the scanner service. The language runs the static constructor before
 * ScannerService is first read; it registers InternalScannerForNotImplemented under its
 * DescriptionId, registers the device service description under ScannerDescriptionId and
 * initializes ScannerConfiguration. ScannerService then looks the service up by that identifier on
 * every read.
 */
using Lanlavik.Configuration;
using Lanlavik.Data;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	public static class ScannerHelper
	{
		private const string ScannerDescriptionId = "ScannerGDPictureService";

		static ScannerHelper()
		{
			DocumentServiceHelper<IScannerService>.Description.RegisterType(typeof(InternalScannerForNotImplemented), InternalScannerForNotImplemented.DescriptionId, true);
			DocumentServiceHelper<IScannerService>.RegistrerServiceDescription("ZALNETRO.Windows.DocumentManagement", "Lanlavik.Windows.DocumentManagement.Scanner.InternalScannerGDPicture", true, false, ScannerDescriptionId);
			ScannerConfiguration.InitializeIfNecessary();
		}

		internal static IScannerService ScannerService
		{
			get
			{
				IScannerService result = DocumentServiceHelper<IScannerService>.GetService(ScannerDescriptionId);
				return result;
			}
		}
	}
}
