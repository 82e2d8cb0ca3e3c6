/*
 * Linear and bilinear interpolation helpers in float and double. The rectangle code below uses the
 * double Lerp to turn fractions into coordinates.
 */
namespace Lanlavik.Reporting.Windows.Internal
{
	internal static class Interpolation
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + ( b - a ) * t;
		}

		public static double Lerp(double a, double b, double t)
		{
			return a + ( b - a ) * t;
		}

		public static float BiLerp(float tl, float tr, float bl, float br, float u, float v)
		{
			var top = Lerp(tl, tr, u);
			var bot = Lerp(bl, br, u);
			// v blends from the bottom pair (v = 0) to the top pair (v = 1), and u blends left to
			// right. For example, u = 0.5 and v = 1 give the mean of tl and tr.
			return Lerp(bot, top, v);
		}

		public static double BiLerp(double tl, double tr, double bl, double br, double u, double v)
		{
			var top = Lerp(tl, tr, u);
			var bot = Lerp(bl, br, u);
			return Lerp(bot, top, v);
		}
	}
}
