using System;
using System.Windows;
using System.Windows.Markup;
using Lanlavik.Windows.Markup;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Gives the text of a resource id. An id starting with "//" is absolute; any other id is read under the
    /// resource context of the target object (<see cref="LocalizedResourceManager.ResourceContextProperty"/>).
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class ResourceStringExtension : ExtendedMarkupExtension<ResourceStringExtension>
    {
        /// <summary>Marks an absolute resource id.</summary>
        internal const string AbsolutePrefix = "//";

        private string _fullKey;

        /// <summary>Shows the resource ids instead of their texts (diagnostic).</summary>
        public static bool ShowOnlyResourceIds { get; set; }

        /// <summary>Shows the last part of the resource ids instead of their texts (diagnostic).</summary>
        public static bool ShowOnlyLastPathOfResourceIds { get; set; }

        /// <summary>Lengthens every text by <see cref="ResourceSizePercentFactor"/> percent (diagnostic of the layouts).</summary>
        public static bool PreviewResourceSize { get; set; }

        /// <summary>Growth in percent of the texts when <see cref="PreviewResourceSize"/> is set.</summary>
        public static int ResourceSizePercentFactor { get; set; }

        /// <summary>Initializes an extension without id.</summary>
        public ResourceStringExtension()
        {
        }

        /// <summary>Initializes an extension for a resource id of the application.</summary>
        public ResourceStringExtension(string key)
            : this(key, ResourcesSource.Application)
        {
        }

        /// <summary>Initializes an extension for a resource id of the given resources.</summary>
        public ResourceStringExtension(string key, ResourcesSource resourcesSource)
        {
            Key = key;
            ResourcesSource = resourcesSource;
        }

        /// <summary>The resource id, absolute ("//" first) or relative to the resource context.</summary>
        [ConstructorArgument("key")]
        public string Key { get; set; }

        /// <summary>The resources the text is read from.</summary>
        public ResourcesSource ResourcesSource { get; set; }

        /// <summary>The full resource id last read (the key under its resource context).</summary>
        public string FullKey
        {
            get { return _fullKey ?? GetFullKey(null); }
        }

        /// <summary>The full resource id of the key under a resource context.</summary>
        internal string GetFullKey(string resourceContext)
        {
            if (string.IsNullOrEmpty(Key))
            {
                return Key;
            }
            if (Key.StartsWith(AbsolutePrefix, StringComparison.Ordinal))
            {
                return Key.Substring(AbsolutePrefix.Length);
            }
            return string.IsNullOrEmpty(resourceContext) ? Key : resourceContext + "." + Key;
        }

        /// <summary>The text of the id under the resource context of the object.</summary>
        protected override object GetValue(DependencyObject obj)
        {
            _fullKey = GetFullKey(obj == null ? null : LocalizedResourceManager.GetResourceContext(obj));
            return GetText(_fullKey);
        }

        /// <summary>The text of a full id in the resources of this extension, as the diagnostic modes show it.</summary>
        internal string GetText(string fullKey)
        {
            if (ShowOnlyResourceIds)
            {
                return fullKey;
            }
            if (ShowOnlyLastPathOfResourceIds)
            {
                return fullKey == null ? null : fullKey.Substring(fullKey.LastIndexOf('.') + 1);
            }
            string text = ResourcesSource == ResourcesSource.Framework
                ? FrameworkResources.Instance.GetString(fullKey)
                : ApplicationResources.Instance.GetString(fullKey);
            if (PreviewResourceSize && !string.IsNullOrEmpty(text))
            {
                text = text.PadRight(text.Length + text.Length * ResourceSizePercentFactor / 100, '_');
            }
            return text;
        }
    }
}
