using System.Windows;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Implements the <see cref="AdornerContainer"/> class to display the Loading Time.
    /// </summary>
    public class LoadingTimeAdorner : AdornerContainer
    {
        private FrameworkElement _adornedElement;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingTimeAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The adorned element.</param>
        public LoadingTimeAdorner(FrameworkElement adornedElement)
            : base(adornedElement)
        {
            // Kept so that the child can be placed relative to the adorned element's height.
            _adornedElement = adornedElement;
        }

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing. 
        /// </summary>
        /// <param name="constraint">An upper limit <see cref="T:System.Windows.Size"/> that should not be exceeded.</param>
        /// <returns>
        /// The <see cref="T:System.Windows.Size"/> that represents the desired size of the element.
        /// </returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Child must be set before layout runs; the size comes entirely from the child.
            Child.Measure(constraint);
            return Child.DesiredSize;
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"/> derived class.
        /// </summary>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Point point = GetLocation();
            Child.Arrange(new Rect(point, finalSize));

            // Reports the child's actual size rather than the offered size.
            return new Size((Child as FrameworkElement).ActualWidth, (Child as FrameworkElement).ActualHeight);
        }

        private Point GetLocation()
        {
            // Uses the ActualHeight values from the last layout pass, which are 0 on the first
            // pass.
            double x = _adornedElement.ActualHeight - (Child as FrameworkElement).ActualHeight + 5;
            double y = 5;

            return new Point(y, x);
        }
    }
}
