using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Data contract class defining a LogTattooing 
    /// </summary>
    [DataContract]
    public class LogTattooing
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the production unit identifier.
        /// </summary>
        /// <value>The production unit identifier.</value>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets the tattooing no .
        /// </summary>
        [DataMember]
        public string TattooingNo { get; set; }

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
        /// Gets or sets the ear tag no.
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        [DataMember]
        public Sex Sex { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sold.
        /// </summary>
        [DataMember]
        public bool IsSold { get; set; }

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
        /// Gets or sets the piglet mortality date.
        /// </summary>
        [DataMember]
        public DateTime? PigletMortalityDate { get; set; }

        /// <summary>
        /// Gets or sets the piglet mortality id.
        /// </summary>
        [DataMember]
        public Guid? PigletMortalityId { get; set; }

        /// <summary>
        /// Gets or sets the number of good teats.
        /// </summary>
        [DataMember]
        public short? GoodTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of good right teats.
        /// </summary>
        [DataMember]
        public short? GoodRightTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of good left teats.
        /// </summary>
        [DataMember]
        public short? GoodLeftTeatsNumber { get; set; }


        /// <summary>
        /// Gets or sets the number of bad teats.
        /// </summary>
        [DataMember]
        public short? BadTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of bad right teats.
        /// </summary>
        [DataMember]
        public short? BadRightTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of bad left teats.
        /// </summary>
        [DataMember]
        public short? BadLeftTeatsNumber { get; set; }

        /// <summary>
        /// Gets or sets the delivery id.
        /// </summary>
        [DataMember]
        public Guid? DeliveryId { get; set; }

        /// <summary>
        /// Valeurs des notes de l'entité
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }


        /// <summary>
        /// Gets or sets the farrowing id.
        /// </summary>
        [DataMember]
        public Guid FarrowingId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogTattooing"/> class.
        /// </summary>
        public LogTattooing()
        {
        }
    }
}
