/*
 * Classifies a stroke as one of four straight swipes, using only its first and last points. Each
 * axis counts when the finger moves more than 20 pixels along it. When both axes count, one is
 * dropped if the other is more than seven times longer. A stroke that is still diagonal goes to
 * InterpretCompoundGesture, which yields None.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Lanlavik.Windows.Touch
{
	class GestureInterpreter
	{
		private const int MINIMUM_GESTURE_PIXELS = 20;

		/**
		 * Interpret the gesture given an ordered list of points.
		 */
		public static TypeGesture InterpretGesture(List<Point> points)
		{
			TypeGesture type = TypeGesture.None;
            
            // The list must hold at least one point; a single point gives zero differences and so
            // None.
            Point startPoint = points[0];
            Point endPoint = points[points.Count-1];
            
            double diffX = startPoint.X - endPoint.X;
            double diffY = startPoint.Y - endPoint.Y;

            // Obtain general major direction of the gesture
			bool up = false;
			bool down = false;
			bool left = false;
			bool right = false;

			if(Math.Abs(diffY) > GestureInterpreter.MINIMUM_GESTURE_PIXELS)
			{
				up = diffY > 0;
				down = !up;
			}

			if(Math.Abs(diffX) > GestureInterpreter.MINIMUM_GESTURE_PIXELS)
			{
				// Example: start (100,50) and end (10,55) give diffX 90 and diffY -5, so only
				// right is set and the result is RightLeft.
				right = diffX > 0;
				left = !right;
			}

			// Check for a single axis dominance
			if(up || down){
				if(left || right){
					if(Math.Abs(diffX) > Math.Abs(diffY)){
						// Both differences exceed 20 here, so neither division is by zero; for
						// example, 160 against 21 gives about 7.6, and the stroke counts as
						// horizontal.
						if(Math.Abs(diffX) / Math.Abs(diffY) > 7){
							up = down = false;
						}
					}
					else{
						if(Math.Abs(diffY) / Math.Abs(diffX) > 7){
							left = right = false;
						}
					}
				}
			}

			type = TypeGesture.None;
			
			if(up || down){
				if(left || right){
					type = GestureInterpreter.InterpretCompoundGesture(points, up, down, left, right);
				}
				else{ // up or down
                    if (up)
					    type = TypeGesture.BottomTop;
                    else
                        type = TypeGesture.TopBottom;
				}
			}
			else if(left || right){
                if (left)
					type = TypeGesture.LeftRight;
                else
                    type = TypeGesture.RightLeft;
			}
            

			return type;
		}
		
		/**
		 * Interpret a compound gesture by checking the point data to see if the gesture looked curved.
		 */
		private static TypeGesture InterpretCompoundGesture(List<Point> points, bool up, bool down, 
		                                               bool right, bool left)
        {
            TypeGesture type = TypeGesture.None;

            int same = 0;
			int diff = 0;
			
			Point startPoint = points[0];
			Point endPoint = points[points.Count - 1];
			
			foreach(Point p in points){
				// Start and end X differ by more than 20 on this path, so the slope is defined.
				// Points are tallied below and above the start-to-end line, and every compound
				// stroke returns None.
				double predictedYAtX = (p.X - startPoint.X) * (startPoint.Y - endPoint.Y) / (startPoint.X - endPoint.X) + startPoint.Y;

				if(p.Y > predictedYAtX)
					same++;
				else
					diff++;
			}

            //Pas d'interprétation pour les courbes
			return type;
		}
	}
}
