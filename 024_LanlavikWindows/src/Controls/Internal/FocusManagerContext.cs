using System.Windows;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// What is kept of a focused element to give the focus back to it.
    /// </summary>
    public class FocusManagerContext
    {
        /// <summary>
        /// The context of <paramref name="element"/>.
        /// </summary>
        public FocusManagerContext(DependencyObject element)
        {
            Element = element;
        }

        /// <summary>
        /// The element that had the focus.
        /// </summary>
        public DependencyObject Element { get; private set; }
    }
}
