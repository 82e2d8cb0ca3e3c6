/*
 * An axis-aligned rectangle is kept as four public edges with y pointing up, so Top lies above
 * Bottom and Height is Top minus Bottom. The containment, intersection and edge tests compare
 * edges with inclusive bounds. Union, Intersect and the Inflate overloads return new values and
 * leave the receiver unchanged. RelativeToAbsolute maps fractions into the rectangle through
 * Interpolation.Lerp, and AbsoluteToRelative divides back out. Nothing reorders the edges, so an
 * inverted rectangle can exist, and IsValid is the check for it.
 */
namespace Lanlavik.Reporting.Windows.Internal
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	///  Structure que nous allons utiliser pour gérer les positions, rectangles de notre éditeur de rapport moderne
	/// </summary>
	internal struct Rectangle2d
	{
		[SuppressMessage("Microsoft.Design", "CA1051")]
		public double Left;
		[SuppressMessage("Microsoft.Design", "CA1051")]
		public double Right;
		[SuppressMessage("Microsoft.Design", "CA1051")]
		public double Top;
		[SuppressMessage("Microsoft.Design", "CA1051")]
		public double Bottom;

		/// <summary>
		///  Constructeur "logique" : x = coté gauche (Left), y = coté bas (Bottom)
		/// </summary>
		public Rectangle2d(double x, double y, double width, double height)
		{
			// The size is added to the lower-left corner. A negative width or height gives Right <
			// Left or Top < Bottom, which IsValid rejects.
			Left   = x;
			Bottom = y;
			Right  = Left + width;
			Top    = Bottom + height;
		}

		public Point2d Center()
		{
			return new Point2d((Left + Right) / 2.0, (Top + Bottom) / 2.0);
		}

		/// <summary>
		/// On détermine si un point est dans le rectangle
		/// </summary>
		public bool IsInside(Point2d pt)
		{
			// Bounds are inclusive, so a point lying exactly on an edge counts as inside.
			return Left <= pt.X && pt.X <= Right && Bottom <= pt.Y && pt.Y <= Top;
		}

		public bool IsInside(Rectangle2d rect)
		{
			// Each of rect's four edges must fall within this rectangle's edges, inclusive, so a
			// rectangle equal to this one is inside it.
			return Left <= rect.Left && rect.Left <= Right && Bottom <= rect.Top && rect.Top <= Top
					&& Left <= rect.Right && rect.Right <= Right && Bottom <= rect.Bottom && rect.Bottom <= Top;
		}

		public bool IsIntersecting(Rectangle2d rect)
		{
			// Strict comparisons in this separating test mean that rectangles which only share an
			// edge, such as Right == rect.Left, still count as intersecting.
			return !(Right < rect.Left || Left > rect.Right || Bottom > rect.Top || Top < rect.Bottom);
		}

		public bool IsOnSide(Point2d pt)
		{
			// Edges are compared with exact floating-point equality, so a point that is off by a
			// rounding error is not on the side.
			if (((pt.X == Left || pt.X == Right) && (Bottom <= pt.Y && pt.Y <= Top))
					|| ((pt.Y == Top || pt.Y == Bottom) && (Left <= pt.X && pt.X <= Right)))
				return true;
			else
				return false;
		}

		public bool IsOnSide(Rectangle2d rect)
		{
			// True when one of rect's vertical edges lies on one of ours and its top or bottom
			// falls within our height. It is also true with horizontal edges and our width.
			// Neighbours that touch, e.g. rect.Left == Right, pass.
			return (((rect.Left == Left || rect.Left == Right || rect.Right == Left || rect.Right == Right)
					&& (Bottom <= rect.Top && rect.Top <= Top || Bottom <= rect.Bottom && rect.Bottom <= Top))
					|| ((rect.Top == Top || rect.Top == Bottom || rect.Bottom == Top || rect.Bottom == Bottom)
					&& (Left <= rect.Left && rect.Left <= Right || Left <= rect.Right && rect.Right <= Right)));
		}

		/// <summary>
		/// Union de rectangles !
		/// </summary>
		public Rectangle2d Union(Rectangle2d rect)
		{
			Rectangle2d res;
			// Takes the smaller left and bottom and the larger right and top, which gives the box
			// around both rectangles even when they are apart.
			res.Left   = Left   < rect.Left   ? Left   : rect.Left; 
			res.Right  = Right  > rect.Right  ? Right  : rect.Right;
			res.Bottom = Bottom < rect.Bottom ? Bottom : rect.Bottom;
			res.Top    = Top    > rect.Top    ? Top    : rect.Top;
			return res;
		}

		public Rectangle2d Inflate(double size)
		{
			// Every edge moves out by size, so width and height each grow by 2 * size. A negative
			// size shrinks the rectangle.
			return new Rectangle2d
			{
				Left  = Left  - size,
				Right = Right + size,
				Bottom= Bottom- size,
				Top   = Top   + size
			};
		}

		public Rectangle2d Inflate(double width, double height)
		{
			// Here the amounts are total growth, split evenly between the two sides: width 10
			// moves Left and Right out by 5 each.
			return new Rectangle2d
			{
				Left  = Left   - width  / 2.0,
				Right = Right  + width  / 2.0,
				Bottom= Bottom - height / 2.0,
				Top   = Top    + height / 2.0
			};
		}

		public Rectangle2d Inflate(Edges edge, double length)
		{
			// Only the chosen edge moves outward by length. Any other Edges value throws
			// NotSupportedException.
			switch (edge)
			{
				case Edges.Left  : return new Rectangle2d { Left = Left  - length, Right = Right, Bottom = Bottom         , Top = Top     };
				case Edges.Right : return new Rectangle2d { Left = Left          , Right = Right + length, Bottom = Bottom         , Top = Top     };
				case Edges.Bottom: return new Rectangle2d { Left = Left          , Right = Right, Bottom = Bottom - length, Top = Top     };
				case Edges.Top   : return new Rectangle2d { Left = Left          , Right = Right, Bottom = Bottom         , Top = Top + length };
				default: throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Intersection de rectangles !
		/// </summary>
		public Rectangle2d Intersect(Rectangle2d rect)
		{	
			Rectangle2d res;
			// Takes the larger left and bottom and the smaller right and top. When the rectangles
			// are apart on an axis, the result is inverted on that axis, so check IsValid before
			// using it.
			res.Left   = Left   > rect.Left   ? Left   : rect.Left;
			res.Right  = Right  < rect.Right  ? Right  : rect.Right;
			res.Bottom = Bottom > rect.Bottom ? Bottom : rect.Bottom;
			res.Top    = Top    < rect.Top    ? Top    : rect.Top;
			return res;
		}

		public double Width
		{
			get { return Right - Left; }
		}

		public double Height
		{
			get { return Top - Bottom; }
		}

		public Point2d TopLeft
		{
			get { return new Point2d(Left, Top); }
		}

		public Point2d TopRight
		{
			get { return new Point2d(Right, Top); }
		}

		public Point2d BottomLeft
		{
			get { return new Point2d(Left, Bottom); }
		}

		public Point2d BottomRight
		{
			get { return new Point2d(Right, Bottom); }
		}

		public bool IsValid
		{
			// Strict comparisons, so a rectangle with zero width or zero height is not valid.
			get { return Left < Right && Bottom < Top; }
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Rectangle2d))
				return false;
			// Equality compares all four edges exactly through operator ==.
			return (Rectangle2d)obj == this;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static bool operator == (Rectangle2d a, Rectangle2d b)
		{
			return a.Left == b.Left && a.Right == b.Right && a.Bottom == b.Bottom && a.Top == b.Top; 
		}

		public static bool operator != (Rectangle2d a, Rectangle2d b)
		{
			return a.Left != b.Left || a.Right != b.Right || a.Bottom != b.Bottom || a.Top != b.Top;
		}

		public static Rectangle2d GetBounding(IEnumerable<Point2d> pts)
		{
			Rectangle2d rect;

			// first makes the first point seed both edges of each axis. An empty sequence returns
			// the zero rectangle at the origin.
			bool first = true;
			rect.Left = rect.Right = 0;
			rect.Bottom = rect.Top = 0;

			foreach (var pt in pts)
			{
				if (first)
				{
					rect.Left   = rect.Right = pt.X;
					rect.Bottom = rect.Top   = pt.Y;
					first = false;
				}
				else
				{
					// else-if is enough because Left <= Right holds throughout, so a point left of
					// Left cannot also lie right of Right. Points (2,3), (0,5), (4,1) give Left 0,
					// Right 4, Bottom 1, Top 5.
					if (pt.X < rect.Left)
						rect.Left = pt.X;
					else if (pt.X > rect.Right)
						rect.Right = pt.X;

					if (pt.Y < rect.Bottom)
						rect.Bottom = pt.Y;
					else if (pt.Y > rect.Top)
						rect.Top = pt.Y;
				}
			}

			return rect;
		}

		[SuppressMessage("Microsoft.Design", "CA1024")]
		public IEnumerable<Point2d> GetPoints()
		{
			// With y up, the corners come clockwise starting at the top-left: top-left, top-right,
			// bottom-right, bottom-left.
			yield return new Point2d(Left, Top);
			yield return new Point2d(Right, Top);
			yield return new Point2d(Right, Bottom);
			yield return new Point2d(Left, Bottom);
		}

		public double Area()
		{
			// Negative when exactly one axis is inverted.
			return Width * Height;
		}

		public double Perimeter()
		{
			return (Width + Height) * 2;
		}

		public double Diagonal()
		{
			return Math.Sqrt(Width * Width + Height * Height);
		}

		public Point2d RelativeToAbsolute(Point2d relativePos)
		{
			// Fractions (0,0) map to the bottom-left corner and (1,1) to the top-right. With Left
			// 10 and Right 30, X = 0.25 gives 15, and values outside 0..1 land outside the
			// rectangle.
			return new Point2d(Interpolation.Lerp(Left, Right, relativePos.X), Interpolation.Lerp(Bottom, Top, relativePos.Y));
		}

		public Rectangle2d RelativeToAbsolute(Rectangle2d relativePos)
		{
			return new Rectangle2d
			{
				Left   = Interpolation.Lerp(Left  , Right, relativePos.Left)
			  , Right  = Interpolation.Lerp(Left  , Right, relativePos.Right)
			  , Bottom = Interpolation.Lerp(Bottom, Top  , relativePos.Bottom)
			  , Top    = Interpolation.Lerp(Bottom, Top  , relativePos.Top)
			};
		}

		public Rectangle2d AbsoluteToRelative(Rectangle2d absolutePos)
		{
			return new Rectangle2d
			{
				Left   = (absolutePos.Left  - Left  ) / (Right - Left  )
			  , Right  = (absolutePos.Right - Left  ) / (Right - Left  )
			  , Bottom = (absolutePos.Bottom - Bottom) / (Top   - Bottom)
			  , Top    = (absolutePos.Top - Bottom  ) / (Top   - Bottom)
			};
		}
	}
}
