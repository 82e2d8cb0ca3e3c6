using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of a display-data control: its layout and which of its filter, master and slave parts are expanded, with their sizes.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class DisplayDataControlFormatState : FormatStateElementBase
    {
        /// <summary>Gets or sets the name of the layout.</summary>
        [DataMember]
        public string LayoutType { get; set; }

        /// <summary>Gets or sets whether the filter is expanded.</summary>
        [DataMember]
        public bool IsFilterExpanded { get; set; }

        /// <summary>Gets or sets whether the master is expanded.</summary>
        [DataMember]
        public bool IsMasterExpanded { get; set; }

        /// <summary>Gets or sets whether the slave is expanded.</summary>
        [DataMember]
        public bool IsSlaveExpanded { get; set; }

        /// <summary>Gets or sets the size of the filter.</summary>
        [DataMember]
        public double FilterSize { get; set; }

        /// <summary>Gets or sets the size of the master.</summary>
        [DataMember]
        public double MasterSize { get; set; }

        /// <summary>Gets or sets the size of the slave.</summary>
        [DataMember]
        public double SlaveSize { get; set; }
    }
}
