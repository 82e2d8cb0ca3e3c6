using System.Windows;

namespace Lanlavik.Windows.Touch
{
    /// <summary>
    /// Data of the SimpleGesture event: the gesture recognized.
    /// </summary>
    public class GestureRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Event data for <paramref name="typeGesture"/>, raised as <paramref name="routedEvent"/> from <paramref name="source"/>.
        /// </summary>
        public GestureRoutedEventArgs(TypeGesture typeGesture, RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
            TypeGesture = typeGesture;
        }

        /// <summary>
        /// The gesture recognized.
        /// </summary>
        public TypeGesture TypeGesture { get; private set; }
    }
}
