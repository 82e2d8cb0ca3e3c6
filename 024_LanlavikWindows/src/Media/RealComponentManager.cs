using System;
using System.Windows;

namespace Lanlavik.Windows.Media
{
    /// <summary>
    /// Maps the inner parts of a composite control (an editor's text area) to the control they belong to.
    /// </summary>
    public static class RealComponentManager
    {
        private static readonly DependencyProperty RealComponentProperty =
            DependencyProperty.RegisterAttached("RealComponent", typeof(FrameworkElement), typeof(RealComponentManager), new PropertyMetadata(null));

        /// <summary>
        /// Maps <paramref name="part"/> to <paramref name="realComponent"/>.
        /// </summary>
        public static void SetRealComponent(DependencyObject part, FrameworkElement realComponent)
        {
            if (part == null)
                throw new ArgumentNullException("part");
            part.SetValue(RealComponentProperty, realComponent);
        }

        /// <summary>
        /// The component <paramref name="part"/> is mapped to, or null.
        /// </summary>
        public static FrameworkElement GetRealComponent(DependencyObject part)
        {
            if (part == null)
                throw new ArgumentNullException("part");
            return (FrameworkElement)part.GetValue(RealComponentProperty);
        }
    }
}
