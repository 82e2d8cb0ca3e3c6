using System;
using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.IO
{
  /// <summary>
  /// Type d'image
  /// </summary>
  public enum ImageType
  {
    /// <summary>
    /// Bitmap
    /// </summary>
    Bmp,
    /// <summary>
    /// PNG
    /// </summary>
    Png
  }
}
