using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents; 
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;
using WinForms= System.Windows.Forms;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UI;
using Lanlavik.Windows;
using System.Windows.Media.Animation;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess.Wpf
{
    /// <summary>
    /// Manage controls decoration
    /// </summary>
    public static class WpfControlDecorationHelper
    {

        /// <summary>
        /// Ajoute une propriété "Description" aux contrôles WPF
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.RegisterAttached("Description", typeof(string), typeof(WpfControlDecorationHelper),
            new PropertyMetadata(string.Empty));

        /// <summary>
        /// Internally used to keep track of the outline hint adorner on components.
        /// </summary>
        public static readonly DependencyProperty AdornerContainerProperty =
            DependencyProperty.RegisterAttached("AdornerContainer", typeof(AdornerContainer), typeof(WpfControlDecorationHelper),
            new PropertyMetadata(null));

        /// <summary>
        /// Internally used to retrieve the outline hint adorner on components.
        /// </summary>
        internal static AdornerContainer GetAdornerContainer(DependencyObject obj)
        {
            // Returns null when no container was attached, because the property's default value is
            // null.
            return (AdornerContainer)obj.GetValue(AdornerContainerProperty);
        }

        /// <summary>
        /// Internally used to set the outline hint adorner on components.
        /// </summary>
        internal static void SetAdornerContainer(DependencyObject obj, AdornerContainer value)
        {
            obj.SetValue(AdornerContainerProperty, value);
        }

        /// <summary>
        /// Draws an border decoration around a visual control object
        /// </summary>
        /// <param name="element">Wpf object to be decorated</param>
        /// <param name="color">Color found for the control</param>
        public static void ShowResultByAdorner(UIElement element, Color color)
        {
            if (element != null)
            {
                // GetAdornerLayer returns null when no adorner layer sits above the element, for
                // example before it is in a window. Nothing is drawn then.
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
                if (layer != null)
                {
                    // Removing any earlier outline first keeps at most one container per element.
                    // Repeated calls then change the colour instead of stacking borders.
                    CleanResultByAdorner(element);
                    AdornerContainer ac = GetAdornerContainer(element);
                    Grid grid = new Grid() ;                    
                    // The border is 2 pixels thick. The Grid lets it stretch to the full size that
                    // ArrangeOverride gives the container.
                    Border b = new Border() { BorderThickness = new Thickness(2) };
                    SolidColorBrush brush = new SolidColorBrush(color);
                    b.BorderBrush = brush;
                    grid.Children.Add(b);

                    ac = new AdornerContainer(element) { Child = grid };

                    // The container is stored on the element so CleanResultByAdorner can later
                    // find and remove this exact instance.
                    SetAdornerContainer(element, ac);
                    layer.Add(ac);
                    ac.ShowDataContext = false;
             
                    ac.Child.Visibility = Visibility.Visible;

                }

            }

        }

        /// <summary>
        /// Remove a border decoration from a visual control object
        /// </summary>
        /// <param name="element">Wpf object</param>
        public static void CleanResultByAdorner(UIElement element)
        {
            if (element != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
                if (layer != null)
                {
                    AdornerContainer ac = GetAdornerContainer(element);
                    if (ac != null)
                    {
                        // Remove it from the layer, then drop the child, then reset the attached
                        // property, so a second clean call finds nothing and returns.
                        layer.Remove(ac);
                        ac.Child = null;
                        SetAdornerContainer(element, null);
                    }
                }
            }
        }

        /// <summary>
        /// Adorner that hosts one child element drawn over the adorned element.
        /// </summary>
        internal class AdornerContainer : Adorner
        {

            #region variables membres

            /// <summary>
            /// Child UI item.
            /// </summary>
            private UIElement child;

            #endregion

            #region Constructeur

            public AdornerContainer(UIElement adornedElement) : base(adornedElement)
            {

            }

            #endregion

            #region Propriétés

            /// <summary>
            /// Get or set the child element of this container.
            /// </summary>
            public UIElement Child
            {
                get { return child; }
                set
                {
                    // WPF only renders and hit-tests the child once it is registered as a visual
                    // child of the container.
                    this.AddVisualChild(value);
                    child = value;
                }
            }

            /// <summary>
            /// Get the number of visual child of this container.
            /// Returns 0 (no child) or 1 (the final view).
            /// </summary>
            protected override int VisualChildrenCount
            {
                get
                {
                    // This count must agree with GetVisualChild: index 0 is valid only while a
                    // child is set.
                    if (child == null)
                        return 0;
                    else
                        return 1;
                }
            }

            internal bool ShowDataContext
            { get; set; }

            #endregion

            #region Méthodes

            /// <summary>
            /// Work to be done every time something changes the size of the view (this),
            /// eg when this container gets in the visual tree.
            /// </summary>
            /// <param name="finalSize">The size of this container.</param>
            protected override Size ArrangeOverride(Size finalSize)
            {
                if (child != null)
                {
                    // The child gets the whole adorner area, so the border follows the adorned
                    // element's size.
                    child.Arrange(new Rect(finalSize));
                }
                return finalSize;
            }

            /// <summary>
            /// Return the desired child element in the visual tree of elements.
            /// </summary>
            protected override Visual GetVisualChild(int index)
            {
                if (index == 0 && child != null)
                {
                    return child;
                }
                else
                {
                    return base.GetVisualChild(index);
                }
            }

            #endregion
        }
    }
}
