using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// The violations of a business result.
    /// </summary>
    [Serializable]
    public class BusinessViolationCollection : BusinessViolationCollectionBase
    {
        /// <summary>
        /// Initializes an empty collection.
        /// </summary>
        public BusinessViolationCollection()
        {
        }

        /// <summary>
        /// Initializes an empty collection of the violations of the property <paramref name="propertyName"/>.
        /// </summary>
        public BusinessViolationCollection(string propertyName)
        {
            PropertyName = propertyName;
        }

        /// <summary>
        /// Gets the name of the property the violations concern, or null.
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// Adds the violations of <paramref name="violations"/> this collection does not hold yet.
        /// </summary>
        public void Merge(IEnumerable<BusinessViolation> violations)
        {
            if (violations == null)
                return;
            foreach (BusinessViolation violation in violations)
            {
                if (!Contains(violation))
                    Add(violation);
            }
        }

        /// <summary>
        /// The number of violations of level <paramref name="level"/>.
        /// </summary>
        public int GetViolationsCount(BusinessViolationLevel level)
        {
            return this.Count(v => v.Level == level);
        }

        /// <summary>
        /// Adds a violation with no message.
        /// </summary>
        public BusinessViolation Add(int errorKind, BusinessViolationLevel level)
        {
            return Add(errorKind, level, ResourceTypes.ApplicationResources, null);
        }

        /// <summary>
        /// Adds a violation whose message is read from the application resources.
        /// </summary>
        public BusinessViolation Add(int errorKind, BusinessViolationLevel level, string messageKey, params object[] parameters)
        {
            return Add(errorKind, level, ResourceTypes.ApplicationResources, messageKey, parameters);
        }

        /// <summary>
        /// Adds a violation whose message is read from the given resources.
        /// </summary>
        public BusinessViolation Add(int errorKind, BusinessViolationLevel level, ResourceTypes resourceType, string messageKey, params object[] parameters)
        {
            var violation = new BusinessViolation(errorKind, level, resourceType, messageKey, parameters);
            Add(violation);
            return violation;
        }
    }
}
