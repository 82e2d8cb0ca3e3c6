/*
 * Holds bitmap rendering settings that default to 96 DPI on both axes and the Pbgra32 pixel
 * format; every property can be changed afterwards.
 */
using System.Windows.Media;

namespace Lanlavik.Reporting.Windows.Controls.Render
{
    #region RenderTargetBitmapParameters

    internal class RenderTargetBitmapParameters
    {
        public RenderTargetBitmapParameters()
        {
            // At 96 DPI one WPF device-independent unit maps to one pixel.
            DpiX = 96;
            DpiY = 96;
            PixelFormat = PixelFormats.Pbgra32;
        }

        #region DpiX

        public double DpiX
        {
        	get;
        	set;
        }

        #endregion

        #region DpiY

        public double DpiY
        {
        	get;
        	set;
        }

        #endregion

        #region PixelFormat

        public PixelFormat PixelFormat
        {
        	get;
        	set;
        }

        #endregion

    }

    #endregion
}
