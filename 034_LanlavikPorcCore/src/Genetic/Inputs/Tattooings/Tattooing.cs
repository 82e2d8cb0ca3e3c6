using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Data contract class defining a Tattooing 
    /// </summary>
    [DataContract]
    public class Tattooing
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the breeding event identifier.
        /// </summary>
        [DataMember]
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Gets or sets the tattooing no .
        /// </summary>
        [DataMember]
        public string TattooingNo { get; set; }

        /// <summary>
        /// Gets or sets the ear tag no.
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        ///<summary>
        /// Gets or sets the specific no.
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        ///<summary>
        /// Gets or sets the register no.
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        [DataMember]
        public Sex Sex { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is stillborn.
        /// </summary>
        [DataMember]
        public bool IsStillborn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is castrated.
        /// </summary>
        [DataMember]
        public bool IsCastrated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dead.
        /// </summary>
        [DataMember]
        public bool IsDead { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is renewal.
        /// </summary>
        [DataMember]
        public bool IsRenewal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sold.
        /// </summary>
        [DataMember]
        public bool IsSold { get; set; }

        /// <summary>
        /// Gets or sets the piglet mortality id.
        /// </summary>
        [DataMember]
        public Guid? PigletMortalityId { get; set; }

        /// <summary>
        /// Gets or sets the piglet mortality date.
        /// </summary>
        [DataMember]
        public DateTime? PigletMortalityDate { get; set; }

        /// <summary>
        /// Gets or sets the number of good teats.
        /// </summary>
        [DataMember]
        public int? GoodTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of bad teats.
        /// </summary>
        [DataMember]
        public int? BadTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of good right teats.
        /// </summary>
        [DataMember]
        public int? GoodRightTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of good left teats.
        /// </summary>
        [DataMember]
        public int? GoodLeftTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of bad right teats.
        /// </summary>
        [DataMember]
        public int? BadRightTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of bad left teats.
        /// </summary>
        [DataMember]
        public int? BadLeftTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the delivery id.
        /// </summary>
        [DataMember]
        public Guid? DeliveryId { get; set; }

        /// <summary>
        /// Gets or sets the kind of the tattooing: a TattooingType value for the
        /// male tattooing kept for a boar slot of the farrowing's tattooing, 0 for any other tattooing.
        /// </summary>
        [DataMember]
        public int TattooingType { get; set; }

        /// <summary>
        /// Gets or sets the boar of the slot the tattooing is kept for.
        /// </summary>
        [DataMember]
        public Guid? BoarId { get; set; }

        /// <summary>
        /// Gets or sets the breed of the boar of the slot, as the tattooing was created.
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Valeurs des notes de l'entité
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tattooing"/> class.
        /// </summary>
        public Tattooing()
        {
            // RemarkValues is set up front so that a tattooing created in code can take remarks at
            // once. LogTattooing leaves the same member null. Deserialization does not run this
            // constructor, so a received Tattooing holds RemarkValues as sent.
            RemarkValues = new RemarkValues();
        }
    }
}
