using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanlavik.Windows.IO
{
  /// <summary>
  /// Enregistrement d'images.
  /// </summary>
  public static class ImageHelper
  {
    /// <summary>
    /// Rend <paramref name="drawing"/> dans <paramref name="imageSize"/> et l'écrit dans <paramref name="stream"/> au format
    /// <paramref name="imageType"/> ; false quand la taille est vide (rien n'est écrit).
    /// </summary>
    public static bool SaveDrawingToStream(DrawingImage drawing, Rect imageSize, ImageType imageType, Stream stream)
    {
      int width = (int)System.Math.Ceiling(imageSize.Right);
      int height = (int)System.Math.Ceiling(imageSize.Bottom);
      if (width <= 0 || height <= 0)
        return false;

      var visual = new DrawingVisual();
      using (DrawingContext context = visual.RenderOpen())
      {
        context.DrawImage(drawing, imageSize);
      }
      var bitmap = new RenderTargetBitmap(width, height, 96d, 96d, PixelFormats.Pbgra32);
      bitmap.Render(visual);

      BitmapEncoder encoder = imageType == ImageType.Png ? (BitmapEncoder)new PngBitmapEncoder() : new BmpBitmapEncoder();
      encoder.Frames.Add(BitmapFrame.Create(bitmap));
      encoder.Save(stream);
      return true;
    }
  }
}
