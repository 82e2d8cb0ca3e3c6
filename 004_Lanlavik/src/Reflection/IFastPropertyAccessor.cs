using System;
using System.Reflection;

namespace Lanlavik.Reflection
{
    /// <summary>
    /// Reads and writes one property through compiled delegates instead of PropertyInfo calls.
    /// </summary>
    public interface IFastPropertyAccessor
    {
        string Name { get; }
        PropertyInfo PropertyInfo { get; }
        /// <summary>
        /// Name of the backing field found by the naming rules, or null.
        /// </summary>
        string AssociatedFieldName { get; }
        object GetValue(object source);
        void SetValue(object source, object value);
    }
}
