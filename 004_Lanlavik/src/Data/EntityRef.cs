using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// The violations of a business result that concern one entity: its own ones and, by property
    /// (<see cref="PropertiesRef"/>), those of its properties and of the entities they hold.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    public class EntityRef
    {
        [DataMember]
        private BusinessViolationCollection _violations;

        [DataMember]
        private PropertyRefCollection _propertiesRef;

        /// <summary>
        /// Initializes the violations of the entity whose key is <paramref name="idEntity"/>.
        /// </summary>
        public EntityRef(EntityKey idEntity)
        {
            IdEntity = idEntity;
        }

        /// <summary>
        /// Gets the key of the entity.
        /// </summary>
        [DataMember]
        public EntityKey IdEntity { get; private set; }

        /// <summary>
        /// Gets the violations of the entity itself.
        /// </summary>
        public BusinessViolationCollection Violations
        {
            get { return _violations ?? (_violations = new BusinessViolationCollection()); }
        }

        /// <summary>
        /// Gets the violations of the entity's properties, by property name.
        /// </summary>
        public PropertyRefCollection PropertiesRef
        {
            get { return _propertiesRef ?? (_propertiesRef = new PropertyRefCollection()); }
        }

        /// <summary>
        /// The errors of the entity, of its properties and of the entities they hold.
        /// </summary>
        public BusinessViolationCollection Errors()
        {
            BusinessViolationCollection errors = new BusinessViolationCollection();
            foreach (BusinessViolation violation in AllViolations().Where(v => v.Level == BusinessViolationLevel.Error))
            {
                errors.Add(violation);
            }
            return errors;
        }

        /// <summary>
        /// The violations of the entity, of its properties and of the entities they hold.
        /// </summary>
        internal IEnumerable<BusinessViolation> AllViolations()
        {
            IEnumerable<BusinessViolation> own = _violations ?? Enumerable.Empty<BusinessViolation>();
            return _propertiesRef == null ? own : own.Concat(_propertiesRef.SelectMany(property => property.AllViolations()));
        }

        /// <summary>
        /// Adds the violations of <paramref name="entityRef"/> (of the same entity) to this one.
        /// </summary>
        internal void Merge(EntityRef entityRef)
        {
            if (entityRef._violations != null)
            {
                foreach (BusinessViolation violation in entityRef._violations)
                    Violations.Add(violation);
            }
            if (entityRef._propertiesRef != null)
            {
                foreach (PropertyRef property in entityRef._propertiesRef)
                    PropertiesRef[property.PropertyName].Merge(property);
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
            if (_propertiesRef != null)
            {
                foreach (PropertyRef property in _propertiesRef)
                    property.Clear(errorKind);
            }
        }
    }
}
