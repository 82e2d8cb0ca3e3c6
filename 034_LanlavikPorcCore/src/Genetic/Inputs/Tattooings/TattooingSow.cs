using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Data contract class defining a TattooingSow 
    /// </summary>
    [DataContract]
    public class TattooingSow
    {
        /// <summary>
        /// Gets or sets the breeding event identifier.
        /// </summary>
        [DataMember]
        [Key]
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Gets or sets the sow identifier.
        /// </summary>
        [DataMember]
        public Guid SowId { get; set; }

        /// <summary>
        /// Gets or sets the register no.
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Gets or sets the additional no.
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Gets or sets the ear tag no.
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Gets or sets the specific no.
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Gets or sets the sow breed identifier.
        /// </summary>
        [DataMember]
        public Guid? SowBreedId { get; set; }

        /// <summary>
        /// Gets or sets the parity.
        /// </summary>
        [DataMember]
        public int Parity { get; set; }

        /// <summary>
        /// Gets or sets the farrowing date.
        /// </summary>
        [DataMember]
        public DateTime FarrowingDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is tattooed.
        /// </summary>
        [DataMember]
        public bool IsTattooed { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TattooingSow"/> class.
        /// </summary>
        public TattooingSow()
        {
        }
    }
}
