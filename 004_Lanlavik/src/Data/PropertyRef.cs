using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// The violations of a business result that concern one property of an entity, and those of the entities
    /// the property holds (<see cref="EntityChildRef"/>).
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    public class PropertyRef
    {
        [DataMember]
        private BusinessViolationCollection _violations;

        [DataMember]
        private EntityRefCollection _entityChildRef;

        /// <summary>
        /// Initializes the violations of the property <paramref name="propertyName"/>.
        /// </summary>
        public PropertyRef(string propertyName)
        {
            PropertyName = propertyName;
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        [DataMember]
        public string PropertyName { get; private set; }

        /// <summary>
        /// Gets the violations of the property.
        /// </summary>
        public BusinessViolationCollection Violations
        {
            get { return _violations ?? (_violations = new BusinessViolationCollection(PropertyName)); }
        }

        /// <summary>
        /// Gets the violations of the entities the property holds.
        /// </summary>
        public EntityRefCollection EntityChildRef
        {
            get { return _entityChildRef ?? (_entityChildRef = new EntityRefCollection()); }
        }

        /// <summary>
        /// The violations of the property and of the entities it holds.
        /// </summary>
        internal IEnumerable<BusinessViolation> AllViolations()
        {
            IEnumerable<BusinessViolation> own = _violations ?? Enumerable.Empty<BusinessViolation>();
            return _entityChildRef == null ? own : own.Concat(_entityChildRef.SelectMany(child => child.AllViolations()));
        }

        /// <summary>
        /// Adds the violations of <paramref name="propertyRef"/> (of the same property) to this one.
        /// </summary>
        internal void Merge(PropertyRef propertyRef)
        {
            if (propertyRef._violations != null)
            {
                foreach (BusinessViolation violation in propertyRef._violations)
                    Violations.Add(violation);
            }
            if (propertyRef._entityChildRef != null)
            {
                foreach (EntityRef child in propertyRef._entityChildRef)
                    EntityChildRef.Merge(child);
            }
        }

        /// <summary>
        /// Removes the violations of the kind <paramref name="errorKind"/>.
        /// </summary>
        internal void Clear(int errorKind)
        {
            if (_violations != null)
            {
                foreach (BusinessViolation violation in _violations.Where(v => v.ErrorKind == errorKind).ToList())
                    _violations.Remove(violation);
            }
            if (_entityChildRef != null)
            {
                foreach (EntityRef child in _entityChildRef)
                    child.Clear(errorKind);
            }
        }
    }
}
