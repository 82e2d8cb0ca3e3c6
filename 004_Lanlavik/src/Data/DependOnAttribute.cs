using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Declares that a calculated property depends on another property (a path), so a change
    /// of that property also notifies the calculated one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public sealed class DependOnAttribute : Attribute
    {
        /// <summary>
        /// Initializes a dependency on one property path.
        /// </summary>
        public DependOnAttribute(string propertyName)
        {
            PropertyName = propertyName;
            PropertyNames = new[] { propertyName };
        }

        /// <summary>
        /// Initializes a dependency on several property paths.
        /// </summary>
        public DependOnAttribute(params string[] propertyNames)
        {
            PropertyNames = propertyNames ?? new string[0];
            PropertyName = PropertyNames.Length > 0 ? PropertyNames[0] : null;
        }

        /// <summary>
        /// Gets the (first) property path depended on.
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// Gets all the property paths depended on.
        /// </summary>
        public string[] PropertyNames { get; private set; }
    }
}
