using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// A business information of a container description: an id, its label and its value.
    /// </summary>
    [DataContract]
    public class BusinessInfo
    {
        /// <summary>Initializes an information without value.</summary>
        public BusinessInfo(Guid id, string label)
        {
            Id = id;
            Label = label;
        }

        /// <summary>Identifier of the information.</summary>
        [DataMember]
        public Guid Id { get; private set; }

        /// <summary>Label of the information.</summary>
        [DataMember]
        public string Label { get; private set; }

        /// <summary>Value of the information.</summary>
        [DataMember]
        public string Value { get; set; }
    }
}
