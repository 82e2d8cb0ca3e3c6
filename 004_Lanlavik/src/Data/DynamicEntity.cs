using System.Collections.Generic;

namespace Lanlavik.Data
{
    /// <summary>
    /// Entity whose properties are described at run time (by a type description of columns): it holds its values by
    /// property name.
    /// </summary>
    public class DynamicEntity
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// The values, by property name.
        /// </summary>
        public IDictionary<string, object> Values
        {
            get { return _values; }
        }

        /// <summary>
        /// The name of the entity (not one of its described properties).
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The name of the business type describing the entity (null until a description is given).
        /// </summary>
        public string BusinessName { get; internal set; }

        /// <summary>
        /// The value of <paramref name="propertyName"/>, or null.
        /// </summary>
        public object GetValue(string propertyName)
        {
            object value;
            return _values.TryGetValue(propertyName, out value) ? value : null;
        }

        /// <summary>
        /// Sets the value of <paramref name="propertyName"/>.
        /// </summary>
        public void SetValue(string propertyName, object value)
        {
            _values[propertyName] = value;
        }

        /// <summary>
        /// The business name and the name.
        /// </summary>
        public override string ToString()
        {
            return BusinessName + (string.IsNullOrEmpty(Name) ? string.Empty : " " + Name);
        }
    }
}
