using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Boars.Results
{
    /// <summary>
    /// Représente le résultat d'une recherche d'un reproducteur
    /// </summary>
    [DataContract]
    public class BoarResult
    {
        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the additional no
        /// </summary>
        [DataMember]
        public String AdditionalNo { get; set; }

        /// <summary>
        /// Gets or sets the specific no
        /// </summary>
        [DataMember]
        public String SpecificNo { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets the kind
        /// </summary>
        [DataMember]
        public BoarKind Kind { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating if this is an Ai boar
        /// </summary>
        [DataMember]
        public bool IsBoarAI { get; set; }

        /// <summary>
        /// Gets or sets the entranceinformations list
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BoarRegisterNo> RegisterNos { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoarResult"/> class.
        /// </summary>
        public BoarResult()
            : base()
        {
            // Starts as an empty list so callers can add register numbers without a null check;
            // DataContract deserialization skips constructors, so a received instance can still
            // hold null.
            RegisterNos = new List<BoarRegisterNo>();
        }
    }
}
