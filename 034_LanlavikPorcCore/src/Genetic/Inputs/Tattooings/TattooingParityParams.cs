using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Data contract class defining a TattooingParityParams 
    /// </summary>
    [DataContract]
    public class TattooingParityParams
    {
        /// <summary>
        /// Gets or sets the sow identifier.
        /// </summary>
        /// <value>
        /// The sow identifier.
        /// </value>
        [DataMember]
        public Guid SowId { get; set; }

        /// <summary>
        /// Gets or sets the parities excluded.
        /// </summary>
        /// <value>
        /// The parities excluded.
        /// </value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<int> ParitiesExcluded { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TattooingParityParams"/> class.
        /// </summary>
        public TattooingParityParams()
        {
            // ParitiesExcluded starts empty, so by default no parity of the sow is left out.
            // Parity is an int, matching TattooingSow.Parity. Deserialized parameters keep the
            // sender's value, which may be null.
            ParitiesExcluded = new List<int>();
        }
    }
}
