using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Task bar at the side of the main window: a column of action groups (<see cref="TaskBarItem"/> contents), shown
    /// docked with its own width (<see cref="TaskBarMode.RealView"/>) or collapsed to a narrow strip
    /// (<see cref="TaskBarMode.Popup"/>).
    /// </summary>
    public class TaskBar : ItemsControl
    {
        /// <summary>Width of the collapsed strip.</summary>
        private const double PopupWidth = 32;

        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode", typeof(TaskBarMode), typeof(TaskBar), new FrameworkPropertyMetadata(TaskBarMode.RealView, ModePropertyChanged));

        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(TaskBar), new FrameworkPropertyMetadata(string.Empty, SearchTextPropertyChanged));

        /// <summary>Raised when a group of the bar is expanded.</summary>
        public static readonly RoutedEvent ItemExpandedEvent = EventManager.RegisterRoutedEvent("ItemExpanded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskBar));

        public static readonly DependencyProperty ReleaseInformationProperty = DependencyProperty.Register("ReleaseInformation", typeof(string), typeof(TaskBar), new FrameworkPropertyMetadata(string.Empty));

        private static readonly DependencyPropertyKey IsItemsVisiblePropertyKey = DependencyProperty.RegisterReadOnly("IsItemsVisible", typeof(bool), typeof(TaskBar), new FrameworkPropertyMetadata(false));

        /// <summary>Whether at least one item of the bar is visible.</summary>
        public static readonly DependencyProperty IsItemsVisibleProperty = IsItemsVisiblePropertyKey.DependencyProperty;

        /// <summary>Raised when <see cref="Mode"/> changes.</summary>
        public event DependencyPropertyChangedEventHandler ModeChanged;

        /// <summary>Raised when <see cref="SearchText"/> changes.</summary>
        public event DependencyPropertyChangedEventHandler SearchTextChanged;

        public event RoutedEventHandler ItemExpanded
        {
            add { AddHandler(ItemExpandedEvent, value); }
            remove { RemoveHandler(ItemExpandedEvent, value); }
        }

        public TaskBarMode Mode
        {
            get { return (TaskBarMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>Text searched among the actions of the bar.</summary>
        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>Version and release date of the application, shown at the foot of the bar.</summary>
        public string ReleaseInformation
        {
            get { return (string)GetValue(ReleaseInformationProperty); }
            set { SetValue(ReleaseInformationProperty, value); }
        }

        public bool IsItemsVisible
        {
            get { return (bool)GetValue(IsItemsVisibleProperty); }
        }

        /// <summary>
        /// Adds a group to the bar, with its header and its name.
        /// </summary>
        public void AddItem(FrameworkElement content, object header, string name)
        {
            TaskBarItem.SetContentHeader(content, header);
            content.Name = name;
            Items.Add(content);
        }

        /// <summary>
        /// Called when a group of the bar is expanded.
        /// </summary>
        internal void OnItemExpanded(DependencyObject content)
        {
            RaiseEvent(new RoutedEventArgs(ItemExpandedEvent, content));
        }

        /// <summary>
        /// Refreshes the view of the items and whether any is visible.
        /// </summary>
        public void RefreshView()
        {
            Items.Refresh();
            UpdateIsItemsVisible();
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            UpdateIsItemsVisible();
        }

        private void UpdateIsItemsVisible()
        {
            bool visible = false;
            foreach (object item in Items)
            {
                UIElement element = item as UIElement;
                if (element == null || element.Visibility == Visibility.Visible)
                {
                    visible = true;
                    break;
                }
            }
            SetValue(IsItemsVisiblePropertyKey, visible);
        }

        private static void SearchTextPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TaskBar taskBar = (TaskBar)o;
            if (taskBar.SearchTextChanged != null)
            {
                taskBar.SearchTextChanged(taskBar, e);
            }
        }

        private static void ModePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TaskBar taskBar = (TaskBar)o;
            // Collapsed, the bar keeps only its strip; docked, its owner gives the width back.
            if ((TaskBarMode)e.NewValue == TaskBarMode.Popup)
            {
                taskBar.Width = PopupWidth;
            }
            if (taskBar.ModeChanged != null)
            {
                taskBar.ModeChanged(taskBar, e);
            }
        }
    }
}
