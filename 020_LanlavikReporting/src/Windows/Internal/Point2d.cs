/*
 * Holds 2-D geometry helpers: a coordinate pair, a list type with a constructor that keeps at most
 * a given number of items, and the four sides of a rectangle.
 */
using System.Collections.Generic;

namespace Lanlavik.Reporting.Windows.Internal
{
	internal struct Point2d
	{
		public Point2d(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X;

		public double Y;
	}

	internal class Points<T> : List<T>
	{
		public Points()
		{
		}

		public Points(int defaultSize)
			: base(defaultSize)
		{
		}

		public Points(IEnumerable<T> points)
			: base(points)
		{
		}

		/// <summary>
		/// The first count points given.
		/// </summary>
		public Points(IEnumerable<T> points, int count)
			: base(count)
		{
			foreach (T point in points)
			{
				// Stops once count items are kept; with fewer items given, all of them are kept.
				if (Count == count)
					break;
				Add(point);
			}
		}
	}

	internal enum Edges
	{
		Left,
		Right,
		Bottom,
		Top
	}
}
