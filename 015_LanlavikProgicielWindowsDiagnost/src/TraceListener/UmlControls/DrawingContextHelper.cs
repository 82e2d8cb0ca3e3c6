/*
 * Extension method on DrawingContext that draws a line from point0 to point1, then two short
 * strokes ending at point1 to form an arrowhead.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener.UmlControls
{
    internal static class DrawingContextHelper
    {
        internal static void DrawArrow(this DrawingContext context, System.Windows.Media.Pen pen, double ArrowSize, Point point0, Point point1)
        {
            context.DrawLine(pen, point0, point1);
            // With size 10 on a rightward line, the size becomes -10 and the strokes start at
            // x1-5, so the head points right. In every other case, including vertical lines, the
            // head points left.
            if (point0.X < point1.X)
            {
                ArrowSize *= -1;
            }

            context.DrawLine(pen, new Point(point1.X + ArrowSize / 2, point1.Y - ArrowSize / 2), point1);
            context.DrawLine(pen, new Point(point1.X + ArrowSize / 2, point1.Y + ArrowSize / 2), point1);
        }
    }
}
