using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Cockpit Last input data structure.
    /// </summary>
    [DataContract]
    public class CockpitLastInput
    {
        /// <summary>
        /// Kind of the last input.
        /// </summary>
        [DataMember]
        public CockpitLastInputKind Kind { get; set; }

        /// <summary>
        /// Date of the last input.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> Date { get; set; }

        /// <summary>
        /// BatchId of the last input.
        /// </summary>
        [DataMember]
        public Nullable<Guid> BatchId { get; set; }
    }
}
