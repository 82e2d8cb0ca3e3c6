/*
 * Draws a colored 2-pixel border over a UI element through its adorner layer, and hides it again.
 * The adorner is built once per element and stored in the AdornerContainer attached property, so
 * later calls only toggle its child's Visibility. AdornerContainer is a one-child Adorner that
 * stretches its child over the adorned area.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;

using Color = System.Windows.Media.Color;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Non documenté
    /// </summary>
    public static class ControlDecorationHelper
    {
        /// <summary>
        /// Non documenté
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.RegisterAttached("Description", typeof(string), typeof(ControlDecorationHelper), new PropertyMetadata(string.Empty));


        /// <summary>
        /// Non documenté
        /// </summary>
        public static readonly DependencyProperty AdornerContainerProperty = DependencyProperty.RegisterAttached(
            "AdornerContainer", typeof(AdornerContainer), typeof(ControlDecorationHelper), new PropertyMetadata(null));

        /// <summary>
        /// These internal accessors back the attached property that caches each element's adorner.
        /// </summary>
        internal static AdornerContainer GetAdornerContainer(DependencyObject obj)
        {
            return (AdornerContainer)obj.GetValue(AdornerContainerProperty);
        }

        internal static void SetAdornerContainer(DependencyObject obj, AdornerContainer value)
        {
            obj.SetValue(AdornerContainerProperty, value);
        }

        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="obj">Non documenté</param>
        /// <param name="color">Non documenté</param>
        public static void ShowResultByAdorner(DependencyObject obj, Color color)
        {
            UIElement element = obj as UIElement;
            if (element != null)
            {
                // When the element has no adorner layer above it, nothing is drawn and nothing is
                // stored.
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(element);
                if (adornerLayer != null)
                {
                    AdornerContainer container = GetAdornerContainer(element);
                    // The color is used only when the container is first built. Later calls reuse
                    // the existing border, whatever color they pass.
                    if (container == null)
                    {
                        Grid grid = new Grid();
                        Border border = new Border
                        {
                            BorderThickness = new Thickness(2)
                        };
                        SolidColorBrush brush = new SolidColorBrush(color);
                        border.BorderBrush = brush;
                        grid.Children.Add(border);
                        container = new AdornerContainer(element) { Child = grid };
                        // The container is stored on the element so the next show or clean call
                        // finds and reuses it.
                        ControlDecorationHelper.SetAdornerContainer(element, container);

                        adornerLayer.Add(container);
                    }

                    // Each show resets IsShowDataContext to false and makes the border visible
                    // again.
                    container.IsShowDataContext = false;
                    container.Child.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Non documenté
        /// </summary>
        /// <param name="obj">Non documenté</param>
        public static void CleanResultByAdorner(DependencyObject obj)
        {
            UIElement element = obj as UIElement;
            if (element != null)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(element);
                if (adornerLayer != null)
                {
                    AdornerContainer container = GetAdornerContainer(element);
                    if (container != null)
                    {
                        // The border is collapsed, not removed, so the container stays in the
                        // layer and in the attached property for reuse.
                        container.Child.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// This adorner holds a single visual child, sized to the adorned element.
        /// </summary>
        internal class AdornerContainer : Adorner
        {
            private UIElement child;

            public UIElement Child
            {
                get { return child; }
                set
                {
                    // Each assignment registers the value with AddVisualChild. VisualChildrenCount
                    // and GetVisualChild expose only the last one stored.
                    AddVisualChild(value);
                    child = value;
                }
            }

            /// <summary>
            /// This count must agree with GetVisualChild. WPF walks indices from 0 up to this
            /// count.
            /// </summary>
            protected override int VisualChildrenCount
            {
                get {
                    if (child != null)
                        return 1;
                    return 0;
                }
            }

            public AdornerContainer(UIElement adornedElement)
                : base(adornedElement)
            {
            }

            internal bool IsShowDataContext { get; set; }

            /// <summary>
            /// The child is arranged over the full final size, so the border covers the whole
            /// adorned element.
            /// </summary>
            protected override Size ArrangeOverride(Size finalSize)
            {
                if (child != null)
                {
                    child.Arrange(new Rect(finalSize));
                }

                return finalSize;
            }

            /// <summary>
            /// Index 0 returns the stored child, and any other index is passed to the base class.
            /// </summary>
            protected override Visual GetVisualChild(int index)
            {
                if (index == 0 && child != null)
                    return child;

                return base.GetVisualChild(index);
            }
        }
    }
}
