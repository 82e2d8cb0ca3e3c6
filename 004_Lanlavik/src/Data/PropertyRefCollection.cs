using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// The violations of an entity's properties, by property name.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    public class PropertyRefCollection : IEnumerable<PropertyRef>
    {
        [DataMember]
        private List<PropertyRef> _items = new List<PropertyRef>();

        /// <summary>
        /// Gets the number of properties with violations filed.
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Gets the violations of the property <paramref name="propertyName"/> (created empty at the first call).
        /// </summary>
        public PropertyRef this[string propertyName]
        {
            get
            {
                PropertyRef propertyRef = _items.FirstOrDefault(item => string.Equals(item.PropertyName, propertyName, StringComparison.Ordinal));
                if (propertyRef == null)
                {
                    propertyRef = new PropertyRef(propertyName);
                    _items.Add(propertyRef);
                }
                return propertyRef;
            }
        }

        /// <inheritdoc/>
        public IEnumerator<PropertyRef> GetEnumerator()
        {
            return _items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
