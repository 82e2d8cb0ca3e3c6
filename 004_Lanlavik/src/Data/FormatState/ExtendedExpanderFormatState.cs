using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of an expander: whether it is expanded.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class ExtendedExpanderFormatState : FormatStateElementBase
    {
        /// <summary>Gets or sets whether the expander is expanded.</summary>
        [DataMember]
        public bool IsExpanded { get; set; }
    }
}
