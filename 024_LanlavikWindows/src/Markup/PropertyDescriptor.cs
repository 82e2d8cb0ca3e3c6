using System.Collections.Generic;
using System.Windows.Markup;

namespace Lanlavik.Windows.Markup
{
    /// <summary>
    /// Names in markup the property a control shows (<see cref="Property"/>), read on its source through
    /// <see cref="Path"/>; the nested descriptors name the properties a <see cref="Controls.MultiPropertyControl"/>
    /// shows under this one's path.
    /// </summary>
    [ContentProperty("Properties")]
    public class PropertyDescriptor
    {
        private readonly List<PropertyDescriptor> _properties = new List<PropertyDescriptor>();

        /// <summary>The path from the source to the object that holds the property.</summary>
        public string Path { get; set; }

        /// <summary>The name of the property.</summary>
        public string Property { get; set; }

        /// <summary>The nested descriptors, read under this one's path.</summary>
        public List<PropertyDescriptor> Properties
        {
            get { return _properties; }
        }

        /// <summary>The binding path of the property from the source, under the path of a parent descriptor.</summary>
        internal string GetBindingPath(string parentPath)
        {
            string path = parentPath;
            foreach (string part in new[] { Path, Property })
            {
                if (!string.IsNullOrEmpty(part))
                {
                    path = string.IsNullOrEmpty(path) ? part : path + "." + part;
                }
            }
            return path;
        }
    }
}
