using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Data contract class defining a TattooingSowParams 
    /// </summary>
    [DataContract]
    public class TattooingSowParams
    {
       /// <summary>
        /// Gets or sets the production unit identifier.
        /// </summary>
        /// <value>
        /// The production unit identifier.
        /// </value>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets the farrowing ids.
        /// </summary>
        /// <value>
        /// The farrowing ids.
        /// </value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> FarrowingIds { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TattooingSowParams"/> class.
        /// </summary>
        public TattooingSowParams()
        {
            // FarrowingIds starts empty for parameters built in code. An empty list means no
            // farrowings are named. Deserialized parameters keep what the sender sent, including
            // null.
            FarrowingIds = new List<Guid>(); 
        }
    }
}
