using System;
using System.Runtime.Serialization;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Porc.Common.FormatStates
{
    /// <summary>
    /// The saved layout of a log command filter control: whether it shows its advanced mode.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class FilterLogCommandFormatState : FormatStateElementBase
    {
        /// <summary>Gets or sets whether the filter is in advanced mode.</summary>
        [DataMember]
        public bool IsAdvancedMode { get; set; }
    }
}
