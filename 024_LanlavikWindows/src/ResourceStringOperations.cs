using System.Windows;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Sets resource ids on the properties of elements (see <see cref="LocalizedResourceManager"/>).
    /// </summary>
    public static class ResourceStringOperations
    {
        /// <summary>Gives a property the text of a resource id of the application.</summary>
        public static void SetResourceString(DependencyObject obj, DependencyProperty property, string resourceId)
        {
            SetResourceString(obj, property, resourceId, ResourcesSource.Application);
        }

        /// <summary>Gives a property the text of a resource id of the given resources.</summary>
        public static void SetResourceString(this DependencyObject obj, DependencyProperty property, string resourceId, ResourcesSource source)
        {
            LocalizedResourceManager.SetResourceString(obj, property, new ResourceStringExtension(resourceId, source));
        }
    }
}
