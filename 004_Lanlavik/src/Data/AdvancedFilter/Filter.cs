using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    /// <summary>
    /// One condition of an advanced filter: a field (by id), a criterion and the value(s) compared.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/AdvancedFilter")]
    public class Filter
    {
        /// <summary>
        /// Initializes a new filter with a new id.
        /// </summary>
        public Filter()
        {
            Id = Guid.NewGuid();
        }

        /// <summary>Gets or sets the id of the filter.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Gets or sets the id of the <see cref="FilterField"/> compared.</summary>
        [DataMember]
        public string FilterFieldId { get; set; }

        /// <summary>Gets or sets the criterion.</summary>
        [DataMember]
        public Criterion? Criterion { get; set; }

        /// <summary>Gets or sets the value compared.</summary>
        [DataMember]
        public object Value { get; set; }

        /// <summary>Gets or sets the keys compared by list criteria.</summary>
        [DataMember]
        public List<EntityKey> ValueList { get; set; }

        /// <summary>Gets or sets the lookup kind the value is chosen in.</summary>
        [DataMember]
        public string LookupKind { get; set; }

        /// <summary>Gets or sets whether the value is asked when the filter is used.</summary>
        [DataMember]
        public bool ToBeDefined { get; set; }

        /// <summary>Gets or sets the label shown for a value asked when the filter is used.</summary>
        [DataMember]
        public string FilterLabel { get; set; }
    }
}
