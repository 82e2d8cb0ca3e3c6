using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanlavik.Data
{
    /// <summary>
    /// The violations of a business result.
    /// </summary>
    [Serializable]
    public class BusinessViolationCollection : Collection<BusinessViolation>
    {
        /// <summary>
        /// Gets the number of violations of the given level.
        /// </summary>
        public int GetViolationsCount(BusinessViolationLevel level)
        {
            return this.Count(v => v.Level == level);
        }
    }
}
