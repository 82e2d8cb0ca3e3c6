/*
 * Lays the element out at its desired size and renders it to a bitmap sized for the parameters'
 * DPI. The bitmap is encoded as PNG in memory, loaded as a GDI+ bitmap, and drawn into a metafile
 * created at the given path. Only a null element is reported in the BusinessResult; any other
 * failure throws.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Lanlavik.Data;

namespace Lanlavik.Reporting.Windows.Controls.Render
{
    /// <summary>
    /// Exports a WPF element as an EMF file: the element is rendered at the bitmap parameters'
    /// resolution and the picture is recorded into an enhanced metafile.
    /// </summary>
    internal static class RenderElementHelper
    {
        internal static BusinessResult ExportToEmf(FrameworkElement element, string emfFilePath)
        {
            var result = new BusinessResult();
            // A null element returns an error result and writes no file.
            if (element == null)
            {
                result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, Lanlavik.Data.Internal.ResourceTypes.SystemErrors, "Errors.ExceptionOnReportingGenerationError", "element");
                return result;
            }

            var parameters = new RenderTargetBitmapParameters();
            // Measure with unbounded space, then Arrange at DesiredSize, sets ActualWidth and
            // ActualHeight even for an element outside any visual tree.
            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            element.Arrange(new Rect(element.DesiredSize));
            // WPF sizes are in 1/96-inch units: 200 units at DpiX 192 give ceil(200 * 192 / 96) =
            // 400 pixels. Max(1, …) keeps an empty element from asking for a zero-size bitmap,
            // which RenderTargetBitmap does not accept.
            int width = Math.Max(1, (int)Math.Ceiling(element.ActualWidth * parameters.DpiX / 96));
            int height = Math.Max(1, (int)Math.Ceiling(element.ActualHeight * parameters.DpiY / 96));
            var bitmap = new RenderTargetBitmap(width, height, parameters.DpiX, parameters.DpiY, parameters.PixelFormat);
            bitmap.Render(element);

            using (var png = new MemoryStream())
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmap));
                encoder.Save(png);
                // The stream is rewound so that Bitmap reads the PNG from its start.
                png.Position = 0;
                using (var picture = new System.Drawing.Bitmap(png))
                using (var reference = System.Drawing.Graphics.FromImage(picture))
                {
                    // Metafile needs a reference device context; one is taken from a Graphics over
                    // the bitmap. The metafile is disposed, which completes the file, before the
                    // finally block releases the context.
                    IntPtr hdc = reference.GetHdc();
                    try
                    {
                        using (var metafile = new System.Drawing.Imaging.Metafile(emfFilePath, hdc))
                        using (var graphics = System.Drawing.Graphics.FromImage(metafile))
                        {
                            graphics.DrawImage(picture, 0, 0, width, height);
                        }
                    }
                    finally
                    {
                        reference.ReleaseHdc(hdc);
                    }
                }
            }
            return result;
        }
    }
}
