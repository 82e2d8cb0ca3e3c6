using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Localized texts of the user interface: the resource context an element reads its relative resource ids
    /// under (inherited down the tree), the resource ids set on an element's properties, and the UI culture.
    /// </summary>
    public static class LocalizedResourceManager
    {
        /// <summary>Identifies the ResourceContext attached property (inherited).</summary>
        public static readonly DependencyProperty ResourceContextProperty = DependencyProperty.RegisterAttached(
            "ResourceContext", typeof(string), typeof(LocalizedResourceManager),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>The resource ids set on the properties of an element, by property name.</summary>
        private static readonly DependencyProperty ResourceStringsProperty = DependencyProperty.RegisterAttached(
            "ResourceStrings", typeof(Dictionary<string, ResourceStringExtension>), typeof(LocalizedResourceManager),
            new PropertyMetadata(null));

        /// <summary>Raised when <see cref="UICulture"/> changes.</summary>
        public static event EventHandler UICultureChanged;

        /// <summary>The culture of the texts; setting it reads every text again.</summary>
        public static CultureInfo UICulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
            set
            {
                if (value == null || Equals(value, Thread.CurrentThread.CurrentUICulture))
                {
                    return;
                }
                Thread.CurrentThread.CurrentUICulture = value;
                Markup.ExtendedMarkupExtension<ResourceStringExtension>.Update();
                EventHandler handler = UICultureChanged;
                if (handler != null)
                {
                    handler(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>Gets the resource context of an element.</summary>
        public static string GetResourceContext(DependencyObject obj)
        {
            return (string)obj.GetValue(ResourceContextProperty);
        }

        /// <summary>Sets the resource context of an element.</summary>
        public static void SetResourceContext(DependencyObject obj, string value)
        {
            obj.SetValue(ResourceContextProperty, value);
        }

        /// <summary>The text of a resource id (or the message itself when no resource has this id) of the application.</summary>
        public static string GetString(string resourceId)
        {
            return ApplicationResources.Instance.GetString(resourceId);
        }

        /// <summary>The text of a resource id of the application, formatted with the arguments.</summary>
        public static string GetString(string resourceId, params object[] args)
        {
            return ApplicationResources.Instance.GetString(resourceId, args);
        }

        /// <summary>Gives a property of an element the text of a resource id, read again when the context changes.</summary>
        internal static void SetResourceString(DependencyObject obj, DependencyProperty property, ResourceStringExtension resourceString)
        {
            Dictionary<string, ResourceStringExtension> strings = GetResourceStrings(obj, true);
            strings[property.Name] = resourceString;
            resourceString.Attach(obj, property);
            obj.SetValue(property, resourceString.GetText(resourceString.GetFullKey(GetResourceContext(obj))));
        }

        /// <summary>Forgets the resource id set on a property of an element: its text is no longer put back there.</summary>
        internal static void ClearRessourceString(this DependencyObject obj, DependencyProperty property)
        {
            Dictionary<string, ResourceStringExtension> strings = GetResourceStrings(obj, false);
            ResourceStringExtension resourceString;
            if (strings != null && strings.TryGetValue(property.Name, out resourceString))
            {
                strings.Remove(property.Name);
                resourceString._objects.RemoveAll(wr => wr.Target == obj);
            }
        }

        /// <summary>The resource id set on a property of an element, or null.</summary>
        public static ResourceStringExtension GetIDResourceFrom(DependencyObject obj, string propertyName)
        {
            Dictionary<string, ResourceStringExtension> strings = GetResourceStrings(obj, false);
            ResourceStringExtension resourceString;
            return strings != null && strings.TryGetValue(propertyName, out resourceString) ? resourceString : null;
        }

        /// <summary>Reads again the texts of all the resource ids set on the element's properties.</summary>
        public static void RefreshResourceStringFrom(DependencyObject obj)
        {
            Dictionary<string, ResourceStringExtension> strings = GetResourceStrings(obj, false);
            if (strings == null)
            {
                return;
            }
            foreach (string propertyName in new List<string>(strings.Keys))
            {
                RefreshResourceStringFrom(obj, propertyName);
            }
        }

        /// <summary>Reads again the text of the resource id set on a property of the element.</summary>
        public static void RefreshResourceStringFrom(DependencyObject obj, string propertyName)
        {
            ResourceStringExtension resourceString = GetIDResourceFrom(obj, propertyName);
            if (resourceString != null && resourceString._property != null)
            {
                obj.SetValue(resourceString._property, resourceString.GetText(resourceString.GetFullKey(GetResourceContext(obj))));
            }
        }

        /// <summary>
        /// Gives the target's property the resource id set on the same-named property of the source, read under the
        /// source's context. False when the source has no resource id on that property.
        /// </summary>
        public static bool TryCopyResourceString(DependencyObject source, DependencyObject target, DependencyProperty targetProperty)
        {
            ResourceStringExtension resourceString = GetIDResourceFrom(source, targetProperty.Name);
            if (resourceString == null)
            {
                return false;
            }
            string fullKey = resourceString.GetFullKey(GetResourceContext(source));
            SetResourceString(target, targetProperty, new ResourceStringExtension(ResourceStringExtension.AbsolutePrefix + fullKey, resourceString.ResourcesSource));
            return true;
        }

        private static Dictionary<string, ResourceStringExtension> GetResourceStrings(DependencyObject obj, bool create)
        {
            Dictionary<string, ResourceStringExtension> strings = (Dictionary<string, ResourceStringExtension>)obj.GetValue(ResourceStringsProperty);
            if (strings == null && create)
            {
                strings = new Dictionary<string, ResourceStringExtension>(StringComparer.Ordinal);
                obj.SetValue(ResourceStringsProperty, strings);
            }
            return strings;
        }
    }
}
