using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    /// <summary>
    /// A field the advanced filter may compare: its id, label, chapter, the property path it reads and the criteria it allows.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/AdvancedFilter")]
    public class FilterField
    {
        /// <summary>Gets or sets the id of the field (what <see cref="Filter.FilterFieldId"/> names).</summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>Gets or sets the label shown.</summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>Gets or sets the chapter the field is listed under.</summary>
        [DataMember]
        public string Chapter { get; set; }

        /// <summary>Gets or sets the path of the property read on the filtered items.</summary>
        [DataMember]
        public string Path { get; set; }

        /// <summary>Gets or sets the kind of value.</summary>
        [DataMember]
        public FieldType FieldType { get; set; }

        /// <summary>Gets or sets the lookup kind the value is chosen in.</summary>
        [DataMember]
        public string LookupKind { get; set; }

        /// <summary>Gets or sets the criteria allowed.</summary>
        [DataMember]
        public Criterion AllowedCriteria { get; set; }

        /// <summary>Gets or sets the criterion proposed first.</summary>
        [DataMember]
        public Criterion? DefaultCriterion { get; set; }

        /// <summary>Gets or sets whether the field is offered in the field list.</summary>
        [DataMember]
        public bool IsComboField { get; set; }
    }
}
