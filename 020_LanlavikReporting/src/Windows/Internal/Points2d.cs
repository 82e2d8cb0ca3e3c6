/*
 * Narrows the generic point collection to Point2d, with each constructor passing its arguments
 * unchanged to the matching base constructor.
 */
using System.Collections.Generic;

namespace Lanlavik.Reporting.Windows.Internal
{
	internal class Points2d : Points<Point2d>
	{
		public Points2d()
		{
		}

		public Points2d(int defaultSize)
			: base(defaultSize)
		{
		}

		public Points2d(Points2d points)
			: base(points)
		{
		}

		public Points2d(params Point2d[] points)
			: base(points)
		{
		}

		public Points2d(IEnumerable<Point2d> points)
			: base(points)
		{
		}

		public Points2d(IEnumerable<Point2d> points, int count)
			: base(points, count)
		{
		}
	}
}
