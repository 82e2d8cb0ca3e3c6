using System;
using System.Collections.Generic;
using System.Windows;

namespace Lanlavik.Windows.Touch
{
	/// <summary>
	/// Accumulates the points of one stroke in order: down, moves, then up.
	/// </summary>
	class GestureTracker
	{
		internal List<Point> points = new List<Point>();
        private TypeGesture gesture;

		private string GenerateNewGuidLessMinus()
		{
			return Guid.NewGuid().ToString().Replace("-", string.Empty);
		}

		public void ProcessDown(Point location)
		{
            this.points.Add(location);
		}

		public void ProcessMove(Point location)
		{
            this.points.Add(location);
		}

		/**
		 * Process the up event of the gesture and interpret the gesture.
		 * This method returns the gesture type in case
		 * the caller would like to use this logic to proceed synchronously.
		 * 
		 * @return Generated user gesture
		 */
		public TypeGesture ProcessUp(Point location)
		{
            // The up point is added before interpreting, so a tap with no moves compares the down
            // point with the up point.
            this.points.Add(location);

            this.gesture = GestureInterpreter.InterpretGesture(this.points);
			return this.gesture;
		}
	}
}
