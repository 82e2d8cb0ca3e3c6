using System.Drawing;
using System.Drawing.Imaging;
using QRCoder;

namespace Lanlavik
{
	/// <summary>
	/// Fabrique des images QR code (QRCoder).
	/// </summary>
	public static class QrCodeHelper
	{
		/// <summary>
		/// Écrit dans le fichier l'image du QR code qui porte les données.
		/// </summary>
		public static void CreateImageFromData(string data, string fileName, ImageFormat format)
		{
			using (QRCodeGenerator generator = new QRCodeGenerator())
			using (QRCodeData codeData = generator.CreateQrCode(data, QRCodeGenerator.ECCLevel.Q))
			using (QRCode code = new QRCode(codeData))
			using (Bitmap image = code.GetGraphic(10))
			{
				image.Save(fileName, format);
			}
		}
	}
}
