/*
 * Checks that GestureInterpreter.InterpretGesture names the swipe direction of a stroke, or None
 * when the stroke is too short or too diagonal.
 */
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Windows.Touch;
using Xunit;

namespace Lanlavik.Tests.Windows
{
    public class GestureInterpreterTests
    {
        /// <summary>
        /// E.g. 100→80 moves exactly 20 px and gives None. In the last case the stroke moves 150 px
        /// across and 21 px down, and 21 is under 150/7 ≈ 21.4, so it still counts as RightLeft.
        /// </summary>
        [Theory]
        [InlineData(100, 50, 30, 52, TypeGesture.RightLeft)]
        [InlineData(30, 50, 100, 52, TypeGesture.LeftRight)]
        [InlineData(50, 100, 52, 30, TypeGesture.BottomTop)]
        [InlineData(50, 30, 52, 100, TypeGesture.TopBottom)]
        [InlineData(100, 50, 80, 50, TypeGesture.None)]      // exactly 20 pixels is not a gesture
        [InlineData(100, 100, 40, 70, TypeGesture.None)]     // diagonal: no curve interpretation
        [InlineData(200, 100, 50, 79, TypeGesture.RightLeft)] // the other axis less than a seventh
        public void A_stroke_is_classified_by_its_first_and_last_points(double x1, double y1, double x2, double y2, TypeGesture expected)
        {
            // A midpoint is added so the stroke has three points, while the result is expected to
            // depend only on the first and last.
            var points = new List<Point> { new Point(x1, y1), new Point((x1 + x2) / 2, (y1 + y2) / 2), new Point(x2, y2) };

            Assert.Equal(expected, GestureInterpreter.InterpretGesture(points));
        }
    }
}
