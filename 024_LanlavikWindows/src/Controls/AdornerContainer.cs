
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Provides an easy way to implement <see cref="FrameworkElement"/> instances as adorners.
    /// </summary>
    public class AdornerContainer : Adorner
    {
        /// <summary>
        /// The single visual child. Only one is reported, at index 0.
        /// </summary>
        private UIElement _child;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdornerContainer"/> class. 
        /// </summary>
        /// <param name="adornedElement"></param>
        public AdornerContainer(UIElement adornedElement) : base(adornedElement) { }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"/> derived class.
        /// </summary>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // With no child, layout simply takes the full size offered.
            if (_child != null)
                _child.Arrange(new Rect(finalSize));

            return finalSize;
        }

        /// <summary>
        /// Gets or sets the <see cref="UIElement"/> instance to render as adorner.
        /// </summary>
        /// <value>
        /// The <see cref="UIElement"/> instance to render as adorner. The default value is <c>null</c>.
        /// </value>
        public UIElement Child
        {
            get { return _child; }
            // The value is registered as a visual child before it is stored. Assign it at most
            // once per element, because a UIElement can have only one visual parent.
            set
            {
                AddVisualChild(value);
                _child = value;
            }
        }

        /// <summary>
        /// Overrides <see cref="FrameworkElement.VisualChildrenCount"/> so that we can provide our <see cref="Child"/> UIElement instance as a child of this adorner.
        /// </summary>
        protected override int VisualChildrenCount
        {
            // Must match GetVisualChild, which returns the child only at index 0.
            get { return _child != null ? 1 : 0; }
        }

        /// <summary>
        /// Overrides <see cref="FrameworkElement.GetVisualChild"/> so that we can provide our <see cref="Child"/> UIElement instance as a child of this adorner.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected override Visual GetVisualChild(int index)
        {
            if (index == 0 && _child != null)
            {
                return _child;
            }

            return base.GetVisualChild(index);
        }
    }
}
