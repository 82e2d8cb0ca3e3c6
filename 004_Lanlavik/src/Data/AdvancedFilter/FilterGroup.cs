using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    /// <summary>
    /// A bracketed group of filter elements.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/AdvancedFilter")]
    public class FilterGroup
    {
        /// <summary>
        /// Initializes a new empty group with a new id.
        /// </summary>
        public FilterGroup()
        {
            Id = Guid.NewGuid();
            Filters = new List<FilterElement>();
        }

        /// <summary>Gets or sets the id of the group.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Gets or sets the elements of the group.</summary>
        [DataMember]
        public List<FilterElement> Filters { get; set; }
    }
}
