/*
 * Holds one Criterion value that callers can read and replace through a single property.
 */
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    public class CriterionLookupParams
    {
        private Criterion _allowedCriteria;

        /// <summary>
        /// Reads and writes go straight to the backing field with no checks or side effects.
        /// </summary>
        public Criterion AllowedCriteria
        {
            get { return _allowedCriteria; }
            set { _allowedCriteria = value; }
        }
	
    }
}
