#define CODE_ANALYSIS
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Markup;
using SWC = System.Windows.Controls;

namespace Lanlavik.Windows.Controls {
#region BEVELED BORDER

/// <summary>
/// Provides a border around another element (usually StackPanel which provides layout)
/// </summary>
public class BeveledBorder : Border {

#region FIELDS

/// <summary>
/// Holds information about the beveled border's outline
/// </summary>
private StreamGeometry _borderBeveledGeometry = null;

/// <summary>
/// Holds information about the beveled border's background
/// </summary>
private StreamGeometry _backgroundBeveledGeometry = null;

#endregion

#region DEPENDENCY PROPERTIES

/// <summary>
/// Direction dependency property
/// </summary>
public static readonly DependencyProperty BevelDirectionProperty = DependencyProperty.Register(
"BevelDirection", typeof(BevelDirection), typeof(BeveledBorder), new UIPropertyMetadata(BevelDirection.None));

/// <summary>
/// The amount of beveling to apply to the control
/// </summary>
public static readonly DependencyProperty BevelValueProperty = DependencyProperty.Register(
"BevelValue", typeof(double), typeof(BeveledBorder), new UIPropertyMetadata(default(double)));

/// <summary>
/// Gets or sets the direction to apply beveling to
/// </summary>
public BevelDirection BevelDirection {
get { return (BevelDirection)GetValue(BevelDirectionProperty); }
set { SetValue(BevelDirectionProperty, value); }
}

/// <summary>
/// Gets or sets the value to bevel the control at
/// </summary>
public double BevelValue {
get { return (double)GetValue(BevelValueProperty); }
set { SetValue(BevelValueProperty, value); }
}

#endregion

#region METHODS

#region DRAWING

/// <summary>
/// When overriden in a derived class, participates in rendering operations that are directed by the layout system.
/// The rendering instructions for this element are not used directly when this method is invoked, and are instead
/// preserved for later asynchronous use by layout and drawing
/// </summary>
/// <param name="dc">The drawing instructions for a specific element. This context is provided to the layout
/// system</param>
protected override void OnRender(DrawingContext dc) {
// try to draw beveling effect
if (BevelDirection != BevelDirection.None) {
Brush borderBrush = null;
Brush backgroundBrush = null;
// Each geometry is drawn only when both the geometry and its brush exist; a null brush skips that
// layer.
if (_borderBeveledGeometry != null && (borderBrush = BorderBrush) != null)
dc.DrawGeometry(borderBrush, null, _borderBeveledGeometry);
if (_backgroundBeveledGeometry != null && (backgroundBrush = Background) != null)
dc.DrawGeometry(backgroundBrush, null, _backgroundBeveledGeometry);
} else
base.OnRender(dc);
}

#endregion

#region BOUNDARIES

/// <summary>
/// When implemented in a derived class, positions child elements and determines a size for a
/// System.Windows.FrameworkElement derived class. Called from Overload:System.Windows.FrameworkElement.A
/// rrange to determine the size and position of the System.Windows.Controls.Border and its child elements
/// </summary>
/// <param name="finalSize">The final area within the parent in which the element should arrange itself and its
/// child elements</param>
/// <returns>The actual size that is used after the element is arranged in layout</returns>
protected override Size ArrangeOverride(Size finalSize) {
// update our geometry on every rearrange to the final size
base.ArrangeOverride(finalSize);
// Both geometries depend on the final size, so they are rebuilt on every arrange rather than on
// property change.
Rect outerRect = new Rect(finalSize);
Rect innerRect = HelperDeflateRect(outerRect, BorderThickness); //inside border size
// Calculate the outer and inner radii, to be used when we stroke and fill (respectively)
Radii outerRadii = new Radii(CornerRadius, BorderThickness, true); //outside border radii
Radii innerRadii = new Radii(CornerRadius, BorderThickness, false); //inside border radii
// create the background border geometry
if (IsZero(innerRect.Width) || IsZero(innerRect.Height))
_backgroundBeveledGeometry = null;
else {
_backgroundBeveledGeometry = new StreamGeometry();
using (StreamGeometryContext context = _backgroundBeveledGeometry.Open())
GenerateBeveledGeometry(context, innerRect, BevelDirection, BevelValue, innerRadii); //create the border geometry
// Frozen geometry is read-only and is what OnRender draws until the next arrange.
_backgroundBeveledGeometry.Freeze();
}
// create the border geometry
if (IsZero(outerRect.Width) || IsZero(outerRect.Height)) { // Bail out
// An empty outer rect also clears the background, so OnRender draws nothing at all.
_backgroundBeveledGeometry = null;
_borderBeveledGeometry = null;
} else {
_borderBeveledGeometry = new StreamGeometry();
using (StreamGeometryContext context = _borderBeveledGeometry.Open()) {
GenerateBeveledGeometry(context, outerRect, BevelDirection, BevelValue, outerRadii);
// The inner figure is added to the same stream so the border fill covers only the ring between the
// outer and inner outlines.
if (_backgroundBeveledGeometry != null)
GenerateBeveledGeometry(context, innerRect, BevelDirection, BevelValue, innerRadii);
}
// Freeze it to come out of edit mode. This will protect us against coding mistakes which might
// accidentally go change this object later. It also allows a potentially expensive rendering resource to
// be released.
_borderBeveledGeometry.Freeze();
return finalSize;
}
return finalSize;
}

/// <summary>
/// Returns a new rect which is deflated by the given thickness.
/// </summary>
/// <param name="rt">Initial rect which needs to deflate.</param>
/// <param name="thick">Thickness amount used while deflating.</param>
/// <returns></returns>
private static Rect HelperDeflateRect(Rect rt, Thickness thick) {
// Width and height are clamped at zero so a border thicker than the element still gives a valid
// rect.
return new Rect(rt.Left + thick.Left,
rt.Top + thick.Top,
Math.Max(0.0, rt.Width - thick.Left - thick.Right), //for safety purpose (greater than 0)
Math.Max(0.0, rt.Height - thick.Top - thick.Bottom)); //same here
}

/// <summary>
/// Instance of this structure is used to specify how rounded corners are supposed to look like.
/// </summary>
private struct Radii {
#region FIELDS

internal double LeftTop;
internal double TopLeft;
internal double TopRight;
internal double RightTop;
internal double RightBottom;
internal double BottomRight;
internal double BottomLeft;
internal double LeftBottom;

#endregion

#region CTORS

/// <summary>
/// Calculates border radii to be used for all corners: left/top/right/bottom.
/// </summary>
/// <param name="radii">Radii specified.</param>
/// <param name="borders">Thickness amount used for borders.</param>
/// <param name="outer">Specifies if radii are for borders or for content.</param>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
internal Radii(CornerRadius radii, Thickness borders, bool outer) {
// calculate half the border thickness - which we'll use as inner radius
double halfLeft = 0.5 * borders.Left;
double halfTop = 0.5 * borders.Top;
double halfRight = 0.5 * borders.Right;
double halfBottom = 0.5 * borders.Bottom;
if (outer) {
#region OUTER CORNERS

// A zero corner stays sharp on the outside; otherwise the radius grows by half of each adjoining
// border thickness, for example radius 4 with a left border of 2 gives 5.
if (IsZero(radii.TopLeft))
LeftTop = TopLeft = 0.0;
else {
LeftTop = radii.TopLeft + halfLeft;
TopLeft = radii.TopLeft + halfTop;
}
if (IsZero(radii.TopRight))
TopRight = RightTop = 0.0;
else {
TopRight = radii.TopRight + halfTop;
RightTop = radii.TopRight + halfRight;
}
if (IsZero(radii.BottomRight))
RightBottom = BottomRight = 0.0;
else {
RightBottom = radii.BottomRight + halfRight;
BottomRight = radii.BottomRight + halfBottom;
}
if (IsZero(radii.BottomLeft))
BottomLeft = LeftBottom = 0.0;
else {
BottomLeft = radii.BottomLeft + halfBottom;
LeftBottom = radii.BottomLeft + halfLeft;
}

#endregion
} else {
#region INNER CORNERS

//radii for outside decrease by half with of border
LeftTop = Math.Max(0.0, radii.TopLeft - halfLeft);
TopLeft = Math.Max(0.0, radii.TopLeft - halfTop);
TopRight = Math.Max(0.0, radii.TopRight - halfTop);
RightTop = Math.Max(0.0, radii.TopRight - halfRight);
RightBottom = Math.Max(0.0, radii.BottomRight - halfRight);
BottomRight = Math.Max(0.0, radii.BottomRight - halfBottom);
BottomLeft = Math.Max(0.0, radii.BottomLeft - halfBottom);
LeftBottom = Math.Max(0.0, radii.BottomLeft - halfLeft);

#endregion
}
}

#endregion
}

#region BEVELING

/// <summary>
/// Generates border and background geometries when beveling is turned on
/// </summary>
/// <param name="ctx">Stream geometry context used to generate geometry up to 6-elements polygon border</param>
/// <param name="rect">Rectangular border constraint</param>
/// <param name="bevelDirection">The direction to bevel</param>
/// <param name="bevelValue">How much bevel to use</param>
/// <param name="radii">Radii specified</param>
private static void GenerateBeveledGeometry(StreamGeometryContext ctx, Rect rect, BevelDirection bevelDirection, double bevelValue, Radii radii) {
// now some important points on our polygon to draw a beveled border
Point start, tr, rt, rb, br, bl, lb, lt;
switch (bevelDirection) {
case BevelDirection.Right:
// The right bevel cuts the top-right corner: the top edge stops bevelValue short of the right side
// and runs straight down towards the bottom-right arc.
start = new Point(radii.LeftTop, 0.0);
tr = new Point(rect.Width - bevelValue, 0.0);
rt = new Point(rect.Width, rect.Height - radii.BottomRight);
lt = new Point(0.0, radii.TopLeft);
break;
case BevelDirection.Left:
// The left bevel starts the top edge bevelValue in from the left, and the closing line from lt
// back to start forms the slant.
start = new Point(bevelValue, 0.0);
tr = new Point(rect.Width - radii.RightTop, 0.0);
rt = new Point(rect.Width, radii.TopRight);
lt = new Point(0.0, rect.Height - radii.BottomLeft);
break;
case BevelDirection.None:
default:
start = new Point(radii.LeftTop, 0.0);
tr = new Point(rect.Width - radii.RightTop, 0.0);
rt = new Point(rect.Width, radii.TopRight);
lt = new Point(0.0, rect.Height - radii.BottomLeft);
break;
}
rb = new Point(rect.Width, rect.Height - radii.BottomRight);
br = new Point(rect.Width - radii.RightBottom, rect.Height);
bl = new Point(radii.LeftBottom, rect.Height);
lb = new Point(0.0, rect.Height - radii.BottomLeft);
// clamps
if (start.X > tr.X) {
// Overlapping top corners meet at a point split in proportion to their radii; with LeftTop 10,
// RightTop 30 and width 20 both land at x = 5. With both radii zero this divides 0 by 0.
double x = radii.LeftTop / (radii.LeftTop + radii.RightTop) * rect.Width;
start.X = x;
tr.X = x;
}
// The same proportional split applies down the right edge when the top-right and bottom-right
// radii overlap.
if (rt.Y > rb.Y) {
double y = radii.TopRight / (radii.TopRight + radii.BottomRight) * rect.Height;
rt.Y = y;
rb.Y = y;
}
// Along the bottom edge, crossing points are likewise replaced by one shared point in proportion
// to the two bottom radii.
if (br.X < bl.X) {
double x = radii.LeftBottom / (radii.LeftBottom + radii.RightBottom) * rect.Width;
br.X = x;
bl.X = x;
}
// On the left edge, lt and lb are merged at the proportional point when the corner radii overlap.
if (lb.Y < lt.Y) {
double y = radii.TopLeft / (radii.TopLeft + radii.BottomLeft) * rect.Height;
lb.Y = y;
lt.Y = y;
}
// Points are built relative to the rect's own origin and shifted here, so the inner rect (offset
// by the border thickness) lands inside the outer one.
Vector offset = new Vector(rect.Left, rect.Top);
start += offset;
tr += offset;
rt += offset;
rb += offset;
br += offset;
bl += offset;
lb += offset;
lt += offset;
//begin
ctx.BeginFigure(start, isFilled: true, isClosed: true);
ctx.LineTo(tr, isStroked: true, isSmoothJoin: false);
double width = rect.TopRight.X - tr.X;
double height = rt.Y - rect.TopRight.Y;
// With a right bevel the top-right corner is a straight slant, so no arc is drawn there.
if (bevelDirection != BevelDirection.Right) {
// An arc whose size is zero in both directions is skipped, which leaves a sharp corner for zero
// radii.
if (!(IsZero(width) && IsZero(height)))
ctx.ArcTo(rt, new Size(width, height), 0.0, isLargeArc: false, sweepDirection: SweepDirection.Clockwise, isStroked: true, isSmoothJoin: false);
ctx.LineTo(rb, isStroked: true, isSmoothJoin: false);
} else
ctx.LineTo(rb, isStroked: true, isSmoothJoin: true);
width = rect.BottomRight.X - br.X;
height = rect.BottomRight.Y - rb.Y;
if (!(IsZero(width) && IsZero(height)))
ctx.ArcTo(br, new Size(width, height), 0.0, isLargeArc: false, sweepDirection: SweepDirection.Clockwise, isStroked: true, isSmoothJoin: false);
ctx.LineTo(bl, isStroked: true, isSmoothJoin: false);
width = bl.X - rect.BottomLeft.X;
height = rect.BottomLeft.Y - lb.Y;
if (!(IsZero(width) && IsZero(height)))
ctx.ArcTo(lb, new Size(width, height), 0.0, isLargeArc: false, sweepDirection: SweepDirection.Clockwise, isStroked: true, isSmoothJoin: false);
ctx.LineTo(lt, isStroked: true, isSmoothJoin: false);
width = start.X - rect.TopLeft.X;
height = lt.Y - rect.TopLeft.Y;
// With a left bevel the top-left corner closes with a straight line instead of an arc.
if (bevelDirection != BevelDirection.Left) {
if (!(IsZero(width) && IsZero(height)))
ctx.ArcTo(start, new Size(width, height), 0.0, isLargeArc: false, sweepDirection: SweepDirection.Clockwise, isStroked: true, isSmoothJoin: false);
} else
ctx.LineTo(start, isStroked: true, isSmoothJoin: true);
// all done
}

#endregion

#region SUPPORTING METHODS

/// <summary>
/// Tells wether a double value is zero or not
/// </summary>
/// <param name="value">Double value to check</param>
/// <returns>true if value is zero</returns>
private static bool IsZero(double value) { return System.Math.Abs(value) < 2.220446049250313e-15; }

#endregion

#endregion

#endregion
}

#endregion
}
