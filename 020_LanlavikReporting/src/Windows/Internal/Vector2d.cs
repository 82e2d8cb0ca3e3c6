/*
 * A two-component double vector whose operators also shift points and rectangles. It provides
 * length, normalization, dot and cross products, rotations and angles. Every operation returns a
 * new value. Angle and the two-vector Angle give radians counter-clockwise from +X in 0..2π, while
 * AngleMar gives degrees clockwise from +Y.
 */
namespace Lanlavik.Reporting.Windows.Internal
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;

	/// <summary>
	///  Structure que nous allons utiliser pour gérer les positions, rectangles de notre éditeur de rapport moderne
	/// </summary>
	internal struct Vector2d
	{
		[SuppressMessage("Microsoft.Design", "CA1051")]
		public double X;
		[SuppressMessage("Microsoft.Design", "CA1051")]
		public double Y;

		public string DebuggerDisplay
		{
			// Three decimals with group separators in the invariant culture, so (1234.5, -2) shows
			// "1,234.500 / -2.000".
			get { return string.Format(CultureInfo.InvariantCulture, "{0:#,0.000} / {1:#,0.000}", X, Y); }
		}

		public Vector2d(double x, double y)
		{
			X = x;
			Y = y;
		}

		public Vector2d(Point2d a, Point2d b)
		{
			// The vector points from a to b, as b minus a.
			X = b.X - a.X;
			Y = b.Y - a.Y;
		}

		public static Vector2d operator + (Vector2d v)
		{
			return new Vector2d(v.X, v.Y);
		}

		public static Vector2d operator - (Vector2d v)
		{
			return new Vector2d(-v.X, -v.Y);
		}

		public static Vector2d operator + (Vector2d a, Vector2d b)
		{
			return new Vector2d(a.X + b.X, a.Y + b.Y);
		}

		public static Point2d operator + (Vector2d v, Point2d pt)
		{
			return new Point2d(v.X + pt.X, v.Y + pt.Y);
		}

		public static Rectangle2d operator + (Vector2d v, Rectangle2d r)
		{
			// Shifts every edge of the rectangle by v.
			return new Rectangle2d { Left = v.X + r.Left, Right = v.X + r.Right, Bottom = v.Y + r.Bottom, Top = v.Y + r.Top };
		}

		public static Rectangle2d operator - (Vector2d v, Rectangle2d r)
		{
			// Each edge becomes v minus that edge, which mirrors the rectangle through v. A valid
			// input therefore comes out with Left greater than Right and Bottom greater than Top.
			return new Rectangle2d { Left = v.X - r.Left, Right = v.X - r.Right, Bottom = v.Y - r.Bottom, Top = v.Y - r.Top };
		}

		public static Vector2d operator - (Vector2d a, Vector2d b)
		{
			return new Vector2d(a.X - b.X, a.Y - b.Y);
		}

		public static Vector2d operator * (Vector2d v, double n)
		{
			return new Vector2d(v.X * n, v.Y * n);
		}

		public static Vector2d operator / (Vector2d v, double n)
		{
			return new Vector2d(v.X / n, v.Y / n);
		}

		public static bool operator == (Vector2d a, Vector2d b)
		{
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator != (Vector2d a, Vector2d b)
		{
			return a.X != b.X || a.Y != b.Y;
		}

		public override bool Equals (object obj)
		{
			if (!(obj is Vector2d))
				return false;
			return (Vector2d)obj == this;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public double LengthSquared ()
		{
			return (X * X + Y * Y);
		}

		public double Length ()
		{
			return Math.Sqrt (X * X + Y * Y);
		}

		public Vector2d Normalize ()
		{
			// The zero vector is returned as is, which avoids dividing by a zero length.
			if (X != 0 || Y != 0)
				return this / Length ();
			else
				return new Vector2d (X, Y);
		}

		public static double DotProduct (Vector2d a, Vector2d b)
		{
			return (a.X * b.X + a.Y * b.Y);
		}

		public static double CrossProduct (Vector2d a, Vector2d b)
		{
			// This is the z of the 3D cross product. It is positive when b lies counter-clockwise
			// of a, e.g. a = (1,0) and b = (0,1) give 1.
			return (a.X * b.Y - a.Y * b.X);
		}

		public Vector2d RotateCW90 ()
		{
			// (1,0) becomes (0,-1), a quarter turn clockwise when y points up.
			return new Vector2d (Y, -X);
		}

		public Vector2d RotateCCW90 ()
		{
			return new Vector2d (-Y, X);
		}

		public Vector2d Rotate (double angle)
		{
			var s = Math.Sin (angle);
			var c = Math.Cos (angle);
			// Standard rotation with angle in radians, positive counter-clockwise.
			return new Vector2d (X * c - Y * s, X * s + Y * c);
		}

		public double AngleMar()
		{
			if (X == 0 && Y == 0)
				return 0;

			var norm = this.Normalize();
			// Asin of |X| gives 0..90 degrees from the vertical axis, and the branches below pick
			// the quadrant. For example, (1,-1) gives 45, so 180 - 45 = 135. (0,1) gives 360,
			// because the X > 0 test fails.
			var angle = Math.Asin(Math.Abs(norm.X)) * 180 / Math.PI;
			
			if (norm.Y > 0)
				return norm.X > 0 ? angle : 360-angle;
			else
				return norm.X > 0 ? 180-angle : 180+angle;
		}

		public double Angle ()
		{
			// Acos only covers 0..π, so a negative Y flips the result to 2π minus it. A zero
			// vector divides 0 by 0 and returns NaN.
			double angle = Math.Acos (X / Length ());
			if (Y < 0)
				angle = Math.PI * 2 - angle;
			return angle;
		}

		public static double Angle (Vector2d a, Vector2d b)
		{
			double cos_angle = (a.X * b.X + a.Y * b.Y) / (a.Length () * b.Length ());
			// The clamp keeps rounding, such as 1.0000000002, from pushing Acos out of its domain.
			if (cos_angle < -1.0)
				cos_angle = -1.0;
			else if (cos_angle > 1.0)
				cos_angle = 1.0;

			double angle = Math.Acos (cos_angle);
			// A negative cross product means b is clockwise of a, so the angle is measured the
			// long way round. The result is the counter-clockwise turn from a to b in 0..2π.
			if (a.X * b.Y - a.Y * b.X < 0)
				angle = Math.PI * 2 - angle;

			return angle;
		}
	}
}
