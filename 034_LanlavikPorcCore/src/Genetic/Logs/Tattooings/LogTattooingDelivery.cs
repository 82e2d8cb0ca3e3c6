using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Data contract class defining a LogTattooingDelivery 
    /// </summary>
    [DataContract]
    public class LogTattooingDelivery
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the recipient third identifier.
        /// </summary>
        /// <value>The recipient third identifier.</value>
        [DataMember]
        public Guid? RecipientThirdId { get; set; }

        /// <summary>
        /// Gets or sets the date of the delivery.
        /// </summary>
        /// <value>The date of the delivery.</value>
        [DataMember]
        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// Gets or sets the tottal weight of the delivery.
        /// </summary>
        /// <value>The total weight.</value>
        [DataMember]
        public decimal? TotalWeight { get; set; }

        /// <summary>
        /// Gets or sets the total of the tattoo number in this delivery. 
        /// </summary>
        /// <value>The tattooed number.</value>
        [DataMember]
        public int? TattooedNumber { get; set; }

        /// <summary>
        /// Gets or sets the delivery number.
        /// </summary>
        /// <value>The delivery number.</value>
        [DataMember]
        public string DeliveryNo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogTattooingDelivery"/> class.
        /// </summary>
        public LogTattooingDelivery()
        {
        }
    }
}
