namespace Lanlavik.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    /// <summary>
    /// Tab of an <see cref="ExtendedTabControl"/>. Besides its own Visibility, the tab panel can collapse its header when
    /// there is no room for it (<see cref="VisibilityCore"/>); the header shows only when both say visible.
    /// </summary>
    public class ExtendedTabItem : TabItem
    {
        public static readonly DependencyProperty VisibilityCoreProperty = DependencyProperty.Register(
            "VisibilityCore", typeof(Visibility), typeof(ExtendedTabItem),
            new PropertyMetadata(Visibility.Visible, (d, e) => d.CoerceValue(VisibilityProperty)));

        /// <summary>Closes the tab whose close button sends it.</summary>
        public static readonly RoutedCommand CloseTabCommand = new RoutedCommand("CloseTab", typeof(ExtendedTabItem));

        /// <summary>The header a content gives the tab it is shown in (attached to the content).</summary>
        public static readonly DependencyProperty ContentHeaderProperty = DependencyProperty.RegisterAttached(
            "ContentHeader", typeof(object), typeof(ExtendedTabItem), new PropertyMetadata(null));

        /// <summary>Whether the tab shows its close button; true by default.</summary>
        public static readonly DependencyProperty IsClosableProperty = DependencyProperty.Register(
            "IsClosable", typeof(bool), typeof(ExtendedTabItem), new PropertyMetadata(true));

        static ExtendedTabItem()
        {
            VisibilityProperty.OverrideMetadata(typeof(ExtendedTabItem), new FrameworkPropertyMetadata(Visibility.Visible, null, CoerceVisibility));
        }

        /// <summary>
        /// The visibility the tab panel gives the header while it lays the headers out.
        /// </summary>
        public Visibility VisibilityCore
        {
            get { return (Visibility)GetValue(VisibilityCoreProperty); }
            set { SetValue(VisibilityCoreProperty, value); }
        }

        /// <summary>
        /// Set by the tab panel while it changes <see cref="VisibilityCore"/> to measure the headers.
        /// </summary>
        public bool IsUpdating { get; set; }

        public bool IsClosable
        {
            get { return (bool)GetValue(IsClosableProperty); }
            set { SetValue(IsClosableProperty, value); }
        }

        public static void SetContentHeader(DependencyObject element, object value)
        {
            element.SetValue(ContentHeaderProperty, value);
        }

        /// <summary>
        /// The header shows the <see cref="ContentHeaderProperty"/> of the content.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            // A header set on the tab itself (not bound to a content) stays.
            if (newContent is DependencyObject && (ReadLocalValue(HeaderProperty) == DependencyProperty.UnsetValue || BindingOperations.IsDataBound(this, HeaderProperty)))
            {
                SetBinding(HeaderProperty, new Binding { Path = new PropertyPath(ContentHeaderProperty), Source = newContent });
            }
        }

        private static object CoerceVisibility(DependencyObject d, object baseValue)
        {
            var item = (ExtendedTabItem)d;
            if ((Visibility)baseValue == Visibility.Visible && item.VisibilityCore != Visibility.Visible)
            {
                return item.VisibilityCore;
            }
            return baseValue;
        }
    }
}
