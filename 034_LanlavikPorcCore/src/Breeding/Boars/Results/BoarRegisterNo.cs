using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Boars.Results
{
    /// <summary>
    /// Représente une entrée ou une sortie d'un reproducteur
    /// </summary>
    [DataContract]
    public class BoarRegisterNo
    {
        /// <summary>
        /// Gets or sets the register no
        /// </summary>
        [DataMember]
        public String RegisterNo { get; set; }

        /// <summary>
        /// Gets or sets the id of the production unit associé at
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets the entry date 
        /// </summary>
        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Gets or sets the output date
        /// </summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }
    }
}
