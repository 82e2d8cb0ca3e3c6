namespace Lanlavik.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Lanlavik.Windows.Media;

    /// <summary>
    /// Expander whose expanding and collapsing can be cancelled: <see cref="PreviewExpand"/> and
    /// <see cref="PreviewCollapse"/> are raised first, and a handler that marks them handled keeps the expander as it is.
    /// </summary>
    public class ExtendedExpander : Expander
    {
        /// <summary>
        /// Raised before the expander opens; handled, the expander stays collapsed.
        /// </summary>
        public static readonly RoutedEvent PreviewExpandEvent = EventManager.RegisterRoutedEvent(
            "PreviewExpand", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExtendedExpander));

        /// <summary>
        /// Raised before the expander closes; handled, the expander stays expanded.
        /// </summary>
        public static readonly RoutedEvent PreviewCollapseEvent = EventManager.RegisterRoutedEvent(
            "PreviewCollapse", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExtendedExpander));

        /// <summary>
        /// When set, every expander opens when it is loaded (used to reach all the controls of a form).
        /// </summary>
        public static bool ForceOpeningAllExpandersOnLoaded { get; set; }

        static ExtendedExpander()
        {
            IsExpandedProperty.OverrideMetadata(typeof(ExtendedExpander),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null, CoerceIsExpanded));
        }

        public ExtendedExpander()
        {
            Loaded += ExtendedExpander_Loaded;
        }

        /// <summary>
        /// The template's button that expands and collapses the expander; null while no template is applied.
        /// </summary>
        internal ToggleButton ExpanderButton
        {
            get { return this.FindVisualChild<ToggleButton>(); }
        }

        public event RoutedEventHandler PreviewExpand
        {
            add { AddHandler(PreviewExpandEvent, value); }
            remove { RemoveHandler(PreviewExpandEvent, value); }
        }

        public event RoutedEventHandler PreviewCollapse
        {
            add { AddHandler(PreviewCollapseEvent, value); }
            remove { RemoveHandler(PreviewCollapseEvent, value); }
        }

        private static void ExtendedExpander_Loaded(object sender, RoutedEventArgs e)
        {
            if (ForceOpeningAllExpandersOnLoaded)
            {
                ((ExtendedExpander)sender).IsExpanded = true;
            }
        }

        private static object CoerceIsExpanded(DependencyObject d, object baseValue)
        {
            var expander = (ExtendedExpander)d;
            bool wanted = (bool)baseValue;
            if (wanted == expander.IsExpanded)
            {
                return baseValue;
            }

            var args = new RoutedEventArgs(wanted ? PreviewExpandEvent : PreviewCollapseEvent, expander);
            expander.RaiseEvent(args);
            // A handled preview keeps the current state.
            return args.Handled ? expander.IsExpanded : wanted;
        }
    }
}
