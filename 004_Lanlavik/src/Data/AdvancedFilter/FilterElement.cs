using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    /// <summary>
    /// An element of an advanced filter: a filter or a group, and the operator joining it to the next element.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/AdvancedFilter")]
    public class FilterElement
    {
        /// <summary>
        /// Initializes a new element with a new id.
        /// </summary>
        public FilterElement()
        {
            Id = Guid.NewGuid();
        }

        /// <summary>Gets or sets the id of the element.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Gets or sets the filter (null for a group).</summary>
        [DataMember]
        public Filter Filter { get; set; }

        /// <summary>Gets or sets the group (null for a filter).</summary>
        [DataMember]
        public FilterGroup Group { get; set; }

        /// <summary>Gets or sets the operator joining this element to the next one.</summary>
        [DataMember]
        public Operator? Operator { get; set; }
    }
}
