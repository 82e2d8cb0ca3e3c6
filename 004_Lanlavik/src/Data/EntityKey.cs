using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// The key of an entity: its type and the values of its properties marked with <see cref="KeyAttribute"/>, by name.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    public class EntityKey : IEquatable<EntityKey>
    {
        [DataMember(Name = "Values")]
        private Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// Initializes an empty key of the given entity type.
        /// </summary>
        public EntityKey(Type entityType)
        {
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }
            EntityTypeName = entityType.AssemblyQualifiedName;
        }

        /// <summary>
        /// Gets the assembly-qualified name of the entity type.
        /// </summary>
        [DataMember]
        public string EntityTypeName { get; private set; }

        /// <summary>
        /// Gets or sets the value of a key member.
        /// </summary>
        public object this[string name]
        {
            get
            {
                object value;
                return _values.TryGetValue(name, out value) ? value : null;
            }
            set { _values[name] = value; }
        }

        /// <summary>
        /// Builds the key of an entity from its properties marked with <see cref="KeyAttribute"/> (null for a null entity).
        /// </summary>
        public static EntityKey GetKey(object entity)
        {
            if (entity == null)
            {
                return null;
            }
            Type type = entity.GetType();
            EntityKey key = new EntityKey(type);
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length == 0 && property.IsDefined(typeof(KeyAttribute), true))
                {
                    key[property.Name] = property.GetValue(entity, null);
                }
            }
            return key;
        }

        /// <summary>
        /// True if <paramref name="entity"/> has this key.
        /// </summary>
        public bool Match(object entity)
        {
            return entity != null && Equals(GetKey(entity));
        }

        /// <summary>
        /// Two keys are equal when they name the same type and hold the same values.
        /// </summary>
        public bool Equals(EntityKey other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return EntityTypeName == other.EntityTypeName
                && _values.Count == other._values.Count
                && _values.All(pair => other._values.ContainsKey(pair.Key) && object.Equals(pair.Value, other._values[pair.Key]));
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as EntityKey);
        }

        /// <summary>
        /// Gets the values of the key members, joined by commas.
        /// </summary>
        public override string ToString()
        {
            return string.Join(", ", _values.Values);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            int hash = EntityTypeName == null ? 0 : EntityTypeName.GetHashCode();
            foreach (KeyValuePair<string, object> pair in _values)
            {
                hash ^= pair.Key.GetHashCode() ^ (pair.Value == null ? 0 : pair.Value.GetHashCode());
            }
            return hash;
        }
    }
}
