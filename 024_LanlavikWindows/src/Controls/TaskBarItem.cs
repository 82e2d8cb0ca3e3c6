using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Item of the task bar; its content (an <see cref="ActionControl"/>) tells it whether one of its actions is selected.
    /// </summary>
    public class TaskBarItem : HeaderedContentControl
    {
        /// <summary>Whether an action of the content is selected (attached to the content).</summary>
        public static readonly DependencyProperty ContentIsSelectedProperty =
            DependencyProperty.RegisterAttached("ContentIsSelected", typeof(bool), typeof(TaskBarItem), new FrameworkPropertyMetadata(false));

        public static bool GetContentIsSelected(DependencyObject element)
        {
            return (bool)element.GetValue(ContentIsSelectedProperty);
        }

        public static void SetContentIsSelected(DependencyObject element, bool value)
        {
            element.SetValue(ContentIsSelectedProperty, value);
        }
    }
}
