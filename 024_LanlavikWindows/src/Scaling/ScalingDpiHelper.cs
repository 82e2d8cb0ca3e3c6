/*
 * Converts between centimetres and device-independent units at 96 per inch, and estimates a
 * monitor's physical DPI from its diagonal. The system scale factor comes from the main window's
 * presentation source; it is (0, 0) when no window or source exists, and the physical-DPI path
 * then also returns (0, 0). Scale factors divide a physical DPI by the system DPI.
 */
using System.Windows;
using System.Windows.Media;
using System;

namespace Lanlavik.Windows.Scaling
{
	internal static class ScalingDpiHelper
	{
	    private const double _windowsDpiBase = 96.0;

	    internal static double CmToDip(double cm)
	    {
	        // One centimetre is 96 / 2.54, about 37.8 DIPs.
	        return (cm * _windowsDpiBase / 2.54);
	    }

        internal static double DipToCm(double dip)
	    {
	        return (dip * 2.54 / _windowsDpiBase);
	    }

	    internal static Point GetSystemDpiFactor()
	    {
	        var mainWindow = Application.Current.MainWindow;
	        if (mainWindow == null)
	            return new Point(0, 0);

	        var visual = PresentationSource.FromVisual(mainWindow);
	        if (visual == null)
	            return new Point(0, 0);

            // M11 and M22 are the horizontal and vertical DIP-to-pixel scales, for example 1.5 at
            // 144 DPI.
            Matrix systemDpiMatrix = visual.CompositionTarget.TransformToDevice;
            return new Point(systemDpiMatrix.M11, systemDpiMatrix.M22);
        }

        public static double WindowsDpiBase => _windowsDpiBase;

        internal static Point GetSystemDpi()
        {
            var point = GetSystemDpiFactor();
            return new Point(point.X * _windowsDpiBase, point.Y * _windowsDpiBase);
        }

	    internal static Point GetPhysicalDpi(double diagonalScreenSize)
	    {
	        return GetPhysicalDpi(
	            diagonalScreenSize, 
	            SystemParameters.PrimaryScreenWidth, 
	            SystemParameters.PrimaryScreenHeight);
	    }
	    internal static Point GetPhysicalDpi(double diagonalScreenSize, double screenWidth, double screenHeight)
	    {
	        Point systemDpiScaleFactor = GetSystemDpiFactor();
	        if (systemDpiScaleFactor.X != 0 && systemDpiScaleFactor.Y != 0)
	        {
	            // The SystemParameters sizes are in DIPs, so multiplying by the scale gives device
	            // pixels.
	            double nativeScreenWidth = screenWidth * systemDpiScaleFactor.X;
	            double nativeScreenHeight = screenHeight * systemDpiScaleFactor.Y;

	            double nativeAspectRatio = nativeScreenWidth / nativeScreenHeight;
	            // Splits the diagonal by the aspect ratio: 1920x1080 with diagonal 24 gives height
	            // 11.77 and width 20.92, so both axes round to 92 pixels per diagonal unit.
	            double nativeRectHeight = diagonalScreenSize / Math.Sqrt(nativeAspectRatio * nativeAspectRatio + 1.0);
	            double nativeRectWidth = nativeAspectRatio * nativeRectHeight;

	            double x = Math.Round(nativeScreenWidth / nativeRectWidth);
	            double y = Math.Round(nativeScreenHeight / nativeRectHeight);

	            return new Point(x, y);
	        }
	        else
	            return new Point(0, 0);
        }

	    internal static Point DpiToScaleFactor(Point dpi)
	    {
	        Point systemDpi = GetSystemDpi();
	        // When there is no main window the system DPI is zero, so the quotient is infinity, or
	        // NaN if dpi is also zero.
	        return new Point(dpi.X / systemDpi.X, dpi.Y / systemDpi.Y);
	    }

	    internal static Point GetScreenIndependentScaleFactor(double diagonalScreenSize, double screenWidth, double screenHeight)
	    {
	        return DpiToScaleFactor(GetPhysicalDpi(diagonalScreenSize, screenWidth, screenHeight));
	    }
	}
}
