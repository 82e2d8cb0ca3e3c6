namespace Lanlavik.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Tab of an <see cref="ExtendedTabControl"/>. Besides its own Visibility, the tab panel can collapse its header when
    /// there is no room for it (<see cref="VisibilityCore"/>); the header shows only when both say visible.
    /// </summary>
    public class ExtendedTabItem : TabItem
    {
        public static readonly DependencyProperty VisibilityCoreProperty = DependencyProperty.Register(
            "VisibilityCore", typeof(Visibility), typeof(ExtendedTabItem),
            new PropertyMetadata(Visibility.Visible, (d, e) => d.CoerceValue(VisibilityProperty)));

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
