using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// The violations of a business result by entity, an entity being found by its key (<see cref="EntityKey"/>).
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    public class EntityRefCollection : IEnumerable<EntityRef>
    {
        [DataMember]
        private List<EntityRef> _items = new List<EntityRef>();

        /// <summary>
        /// Gets the number of entities with violations filed.
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Gets the violations of <paramref name="entity"/> (created empty at the first call), or sets them.
        /// </summary>
        public EntityRef this[object entity]
        {
            get
            {
                EntityKey key = GetKey(entity);
                EntityRef entityRef = Find(key);
                if (entityRef == null)
                {
                    entityRef = new EntityRef(key);
                    _items.Add(entityRef);
                }
                return entityRef;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                EntityRef entityRef = Find(GetKey(entity));
                if (entityRef != null)
                    _items.Remove(entityRef);
                _items.Add(value);
            }
        }

        /// <summary>
        /// Adds the violations of <paramref name="entityRef"/> to those of the same entity here.
        /// </summary>
        internal void Merge(EntityRef entityRef)
        {
            EntityRef existing = Find(entityRef.IdEntity);
            if (existing == null)
            {
                existing = new EntityRef(entityRef.IdEntity);
                _items.Add(existing);
            }
            existing.Merge(entityRef);
        }

        /// <inheritdoc/>
        public IEnumerator<EntityRef> GetEnumerator()
        {
            return _items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private EntityRef Find(EntityKey key)
        {
            return _items.FirstOrDefault(item => Equals(item.IdEntity, key));
        }

        private static EntityKey GetKey(object entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            return EntityKey.GetKey(entity);
        }
    }
}
