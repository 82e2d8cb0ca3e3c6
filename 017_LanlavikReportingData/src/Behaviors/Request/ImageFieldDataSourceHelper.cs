/*
 * Maps an image source to the file extension used for it. JpgData gives ".jpg" and PngData gives
 * ".png", while BmpData, EmfData and any other value give ".bmp". The initial ".tmp" is replaced
 * in every branch, so it is never returned.
 */
namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public static class ImageFieldDataSourceHelper
    {
        public static string GetFileExt(ImageFieldDataSource sourceImage)
        {
            string fileName = ".tmp";

            switch (sourceImage)
            {
                case ImageFieldDataSource.BmpData:
                    fileName = ".bmp";
                    break;

                case ImageFieldDataSource.EmfData:
                    fileName = ".bmp";
                    break;
                case ImageFieldDataSource.JpgData:
                    fileName = ".jpg";
                    break;
                case ImageFieldDataSource.PngData:
                    fileName = ".png";
                    break;
                default:
                    fileName = ".bmp";
                    break;
            }
            return fileName;
        }
    }
}
