using System.Windows;
using System.Windows.Markup;

namespace Lanlavik.Windows.Markup
{
    /// <summary>
    /// Gives the resource of a key as found from the target element (its resources, then the application's),
    /// read again when the extension is updated.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class ExtendedDynamicResourceExtension : ExtendedMarkupExtension<ExtendedDynamicResourceExtension>
    {
        /// <summary>Initializes an extension without key.</summary>
        public ExtendedDynamicResourceExtension()
        {
        }

        /// <summary>Initializes an extension for a resource key.</summary>
        public ExtendedDynamicResourceExtension(object resourceKey)
        {
            ResourceKey = resourceKey;
        }

        /// <summary>The key of the resource.</summary>
        [ConstructorArgument("resourceKey")]
        public object ResourceKey { get; set; }

        /// <summary>The resource of the key seen from the object.</summary>
        protected override object GetValue(DependencyObject obj)
        {
            if (ResourceKey == null)
            {
                return null;
            }
            FrameworkElement element = obj as FrameworkElement;
            object value = element != null ? element.TryFindResource(ResourceKey) : null;
            if (value == null)
            {
                FrameworkContentElement contentElement = obj as FrameworkContentElement;
                value = contentElement != null ? contentElement.TryFindResource(ResourceKey) : null;
            }
            if (value == null && Application.Current != null)
            {
                value = Application.Current.TryFindResource(ResourceKey);
            }
            return value;
        }
    }
}
