/*
 * Stacks children top to bottom at the full arranged width. Children whose attached IsMaximized
 * flag is set share the height that the other children leave free. Maximised children are measured
 * smallest first, so height a small child does not need passes on to the larger ones.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public class TaskBarStackPanel : Panel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            int i;
            // Maximised children, kept sorted by ascending desired height. The strict < keeps
            // equal heights in child order.
            List<UIElement> maximisedMembers = new List<UIElement>();
            double readyHeight = 0;
            double heightAssigned = 0;
            double desiredWidth = 0;

            for (i = 0; i < this.Children.Count; i++)
            {
                if ((bool)Children[i].GetValue(TaskBarStackPanel.IsMaximizedProperty))
                {
                    Children[i].Measure(availableSize);

                    int j = 0;
                    while ((j < maximisedMembers.Count) &&
                                        (maximisedMembers[j].DesiredSize.Height
                                            < Children[i].DesiredSize.Height)) j++;

                    maximisedMembers.Insert(j, Children[i]);
                }
                else
                {
                    Children[i].Measure(availableSize);
                    readyHeight += Children[i].DesiredSize.Height;
                }
                
              
			    // The widest child sets the desired width, whether or not it is maximised.
			    desiredWidth = Math.Max(desiredWidth, Children[i].DesiredSize.Width);
                
            }

            // Worked example: with 300 available and ordinary children summing to 100, this leaves
            // 200 for the maximised children.
            double remainingHeight = availableSize.Height - readyHeight;
            desiredWidth = Math.Min(desiredWidth, availableSize.Width);

            #region Measure max.

            if (maximisedMembers.Count > 0)
            {

                // Each child's share is the remaining height divided by the children still
                // unassigned. With desired heights 50 and 180, the first share is 100, so 50 is
                // kept. The second share is 150, so 180 is re-measured at 150, for a total of
                // 100+50+150=300.
                for (i = 0; i < maximisedMembers.Count; i++)
                {
                    double height = Math.Max(0, remainingHeight
                                    / (maximisedMembers.Count - i));

                    double childDesiredHeight = maximisedMembers[i].DesiredSize.Height;

                    if (childDesiredHeight > height)
                    {
                        maximisedMembers[i].Measure(new Size(desiredWidth, height));
                        childDesiredHeight = height;
                    }
                    remainingHeight -= childDesiredHeight;

                    heightAssigned += childDesiredHeight;
                }
            }

            #endregion

            return new Size(desiredWidth, readyHeight + heightAssigned);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect r = new Rect();
            double nextChildPosition = 0;
            

	        	
			// Fit the children
			for ( int i = 0; i < this.Children.Count; i++ )
			{
				// Children are stacked in collection order, not in the sorted order, each at the
				// height it reported during measure.
				r.Height = Children[i].DesiredSize.Height;
				r.Width = finalSize.Width;
				r.X = 0;
				r.Y = nextChildPosition;
				
				Children[i].Arrange( r );
				
				nextChildPosition += r.Height;
			}

            return finalSize;
        }


        /// <summary>
        /// Attached flag that defaults to false. MeasureOverride reads it from each child to decide
        /// which children share the leftover height.
        /// </summary>
        public static readonly DependencyProperty IsMaximizedProperty = DependencyProperty.RegisterAttached("IsMaximized", typeof(bool), typeof(TaskBarStackPanel), new UIPropertyMetadata(false));

        public static bool GetIsMaximized(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsMaximizedProperty);
        }

        public static void SetIsMaximized(DependencyObject obj, bool value)
        {
            obj.SetValue(IsMaximizedProperty, value);
        }
    }
    
    
}
