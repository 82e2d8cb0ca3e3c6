/*
 * Items control with an Orientation property, horizontal by default, and its own default style
 * key, so a theme style targeting this type supplies its template.
 */
using System.Windows.Controls;
using System.Windows;
using Lanlavik.Windows.Controls.Primitives;


namespace Lanlavik.Windows.Controls
{
    public class NavigatorGroup:ItemsControl
    {
         /// <summary>
         /// There is no change callback; the value only matters where a template or style reads it.
         /// </summary>
         public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(NavigatorGroup),
            new PropertyMetadata(Orientation.Horizontal));
        #region Orientation
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        static NavigatorGroup()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigatorGroup), new FrameworkPropertyMetadata(typeof(NavigatorGroup)));
        }
        #endregion
    }
}
