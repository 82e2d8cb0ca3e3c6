using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Cockpit Chart values data structure.
    /// </summary>
    [DataContract]
    public class CockpitChartValue
    {
        /// <summary>
        /// XValue of the Cockpit Chart.
        /// </summary>
        [DataMember]
        public Object XValue { get; set; }

        /// <summary>
        /// AxisXLabel of the Cockpit Chart.
        /// </summary>
        [DataMember]
        public String AxisXLabel { get; set; }

        /// <summary>
        /// YValue of the Cockpit Chart.
        /// </summary>
        [DataMember]
        public Object YValue { get; set; }

        /// <summary>
        /// LabelText of the Cockpit Chart.
        /// </summary>
        [DataMember]
        public String LabelText { get; set; }
    }
}
