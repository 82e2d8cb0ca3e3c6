using System.Windows;
using System.Windows.Controls;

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
            DataItem = ItemsControl.ItemsControlFromItemContainer(ItemsControl.ContainerFromElement(null, element));
        }

        /// <summary>
        /// The element that had the focus.
        /// </summary>
        public DependencyObject Element { get; private set; }

        /// <summary>
        /// The items control whose item container holds the element (the grid of an element of a row), or null.
        /// </summary>
        public object DataItem { get; private set; }
    }
}
