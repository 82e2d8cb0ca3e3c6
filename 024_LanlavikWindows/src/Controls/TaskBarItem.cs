using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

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
    
        /// <summary>Icon shown for the content in the task bar (attached to the content).</summary>
        public static readonly DependencyProperty ContentIconProperty =
            DependencyProperty.RegisterAttached("ContentIcon", typeof(ImageSource), typeof(TaskBarItem), new FrameworkPropertyMetadata(null));

        /// <summary>Header shown for the content in the task bar (attached to the content).</summary>
        public static readonly DependencyProperty ContentHeaderProperty =
            DependencyProperty.RegisterAttached("ContentHeader", typeof(object), typeof(TaskBarItem), new FrameworkPropertyMetadata(null));

        /// <summary>Whether the content is expanded in the task bar (attached to the content).</summary>
        public static readonly DependencyProperty IsContentExpandedProperty =
            DependencyProperty.RegisterAttached("IsContentExpanded", typeof(bool), typeof(TaskBarItem), new FrameworkPropertyMetadata(false, IsContentExpandedPropertyChanged));

        private static void IsContentExpandedPropertyChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            // The task bar that holds the content tells that one of its groups opened.
            TaskBar taskBar = ItemsControl.ItemsControlFromItemContainer(element) as TaskBar;
            if ((bool)e.NewValue && taskBar != null)
            {
                taskBar.OnItemExpanded(element);
            }
        }

        public static ImageSource GetContentIcon(DependencyObject element)
        {
            return (ImageSource)element.GetValue(ContentIconProperty);
        }

        public static void SetContentIcon(DependencyObject element, ImageSource value)
        {
            element.SetValue(ContentIconProperty, value);
        }

        public static object GetContentHeader(DependencyObject element)
        {
            return element.GetValue(ContentHeaderProperty);
        }

        public static void SetContentHeader(DependencyObject element, object value)
        {
            element.SetValue(ContentHeaderProperty, value);
        }

        public static bool GetIsContentExpanded(DependencyObject element)
        {
            return (bool)element.GetValue(IsContentExpandedProperty);
        }

        public static void SetIsContentExpanded(DependencyObject element, bool value)
        {
            element.SetValue(IsContentExpandedProperty, value);
        }
    }
}
