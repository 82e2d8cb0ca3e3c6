using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Windows.Media
{
    /// <summary>
    /// Walks of the visual tree: ancestors and descendants by type or name, direct children, and the
    /// real component an element is a part of.
    /// </summary>
    public static class ExtendedVisualTreeHelper
    {
        /// <summary>
        /// The nearest ancestor of <paramref name="element"/> (itself excluded) of type <paramref name="type"/> or derived, or null.
        /// </summary>
        public static DependencyObject GetParentByType(Type type, DependencyObject element)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            for (DependencyObject parent = GetParent(element); parent != null; parent = GetParent(parent))
            {
                if (type.IsInstanceOfType(parent))
                    return parent;
            }
            return null;
        }

        /// <summary>
        /// The nearest ancestor of <paramref name="element"/> of type <typeparamref name="T"/>, or null.
        /// </summary>
        public static T GetParentByType<T>(this DependencyObject element) where T : DependencyObject
        {
            return (T)GetParentByType(typeof(T), element);
        }

        /// <summary>
        /// The nearest ancestor of <paramref name="element"/> of type <typeparamref name="T"/>, or null.
        /// </summary>
        public static T FindVisualParent<T>(this DependencyObject element) where T : DependencyObject
        {
            return GetParentByType<T>(element);
        }

        /// <summary>
        /// The farthest ancestor of <paramref name="element"/> of type <typeparamref name="T"/>, or null.
        /// </summary>
        public static T GetHigtestParentByType<T>(DependencyObject element) where T : DependencyObject
        {
            T highest = null;
            for (T parent = GetParentByType<T>(element); parent != null; parent = GetParentByType<T>(parent))
                highest = parent;
            return highest;
        }

        /// <summary>
        /// The first descendant of <paramref name="element"/> (depth first) of type <paramref name="type"/> or derived, or null.
        /// </summary>
        public static DependencyObject GetChildByType(Type type, DependencyObject element)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            foreach (DependencyObject child in GetChildren(element))
            {
                if (type.IsInstanceOfType(child))
                    return child;
                DependencyObject found = GetChildByType(type, child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The first descendant of <paramref name="element"/> of type <typeparamref name="T"/>, or null.
        /// </summary>
        public static T GetChildByType<T>(this DependencyObject element) where T : DependencyObject
        {
            return (T)GetChildByType(typeof(T), element);
        }

        /// <summary>
        /// The first descendant of <paramref name="element"/> of type <typeparamref name="T"/>, or null.
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject element) where T : DependencyObject
        {
            return GetChildByType<T>(element);
        }

        /// <summary>
        /// The first descendant of <paramref name="element"/> named <paramref name="name"/> of type <typeparamref name="T"/>, or null.
        /// </summary>
        public static T GetChildByName<T>(DependencyObject element, string name) where T : FrameworkElement
        {
            foreach (DependencyObject child in GetChildren(element))
            {
                var found = child as T;
                if (found != null && found.Name == name)
                    return found;
                found = GetChildByName<T>(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The direct visual children of <paramref name="element"/> (none for an element that is not a visual).
        /// </summary>
        public static ICollection<DependencyObject> GetChildren(this DependencyObject element)
        {
            var children = new List<DependencyObject>();
            if (!(element is Visual) && !(element is System.Windows.Media.Media3D.Visual3D))
                return children;
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
                children.Add(VisualTreeHelper.GetChild(element, i));
            return children;
        }

        /// <summary>
        /// The first descendant of <paramref name="element"/> (depth first) of type <typeparamref name="T"/>, or null.
        /// </summary>
        public static T FindFirstChild<T>(this DependencyObject element) where T : DependencyObject
        {
            return GetChildByType<T>(element);
        }

        /// <summary>
        /// The component <paramref name="element"/> is a part of: the first element, from it up its ancestors, that
        /// <see cref="RealComponentManager"/> maps to a component, else the element itself (a content element is taken
        /// as the framework element holding it); null for null.
        /// </summary>
        public static FrameworkElement GetRealComponent(this IFrameworkInputElement element)
        {
            DependencyObject current = element as DependencyObject;
            while (current is FrameworkContentElement)
                current = LogicalTreeHelper.GetParent(current);
            var frameworkElement = current as FrameworkElement;
            for (DependencyObject node = frameworkElement; node != null; node = GetParent(node))
            {
                FrameworkElement real = RealComponentManager.GetRealComponent(node);
                if (real != null)
                    return real;
            }
            return frameworkElement;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            if (element == null)
                return null;
            if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
                return VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element);
            return LogicalTreeHelper.GetParent(element);
        }
    }
}
