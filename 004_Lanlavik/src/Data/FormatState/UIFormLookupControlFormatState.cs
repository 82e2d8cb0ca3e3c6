using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of a form lookup: whether its filter and slave parts are expanded.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class UIFormLookupControlFormatState : FormatStateElementBase
    {
        /// <summary>Gets or sets whether the filter is expanded.</summary>
        [DataMember]
        public bool IsFilterExpanded { get; set; }

        /// <summary>Gets or sets whether the slave is expanded.</summary>
        [DataMember]
        public bool IsSlaveExpanded { get; set; }
    }
}
