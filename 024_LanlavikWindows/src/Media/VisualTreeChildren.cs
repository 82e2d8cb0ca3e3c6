using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Windows.Media
{
    /// <summary>
    /// The direct visual children of an element, in order (none when the element is not a visual).
    /// </summary>
    public class VisualTreeChildren : IEnumerable<DependencyObject>
    {
        private readonly DependencyObject _element;

        /// <summary>
        /// The children of <paramref name="element"/>.
        /// </summary>
        public VisualTreeChildren(DependencyObject element)
        {
            _element = element;
        }

        /// <summary>
        /// Walks the children as they are when the enumeration starts.
        /// </summary>
        public IEnumerator<DependencyObject> GetEnumerator()
        {
            if (!(_element is Visual) && !(_element is System.Windows.Media.Media3D.Visual3D))
            {
                yield break;
            }
            int count = VisualTreeHelper.GetChildrenCount(_element);
            for (int i = 0; i < count; i++)
            {
                yield return VisualTreeHelper.GetChild(_element, i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
