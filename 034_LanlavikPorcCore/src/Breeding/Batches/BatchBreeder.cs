using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Représente la portée d'une truie pour une bande d'engraissement
    /// </summary>
    [DataContract]
    public class BatchBreeder
    {
        /// <summary>
        /// Gets or sets the ID of this element
        /// </summary>
        /// <value>Identifiant de l'élément</value>
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the registration number of this breeder
        /// </summary>
        /// <value>Le numéro d'engistrement de ce reproducteur</value>
        [DataMember]
        public String RegisterNo { get; set; }

		/// <summary>
		/// Gets or sets the AdditionalNo
		/// </summary>
		/// <value>Numéro complémentaire</value>
		[DataMember]
		public String AdditionalNo { get; set; }

		/// <summary>
		/// Gets or sets the EarTagNo
		/// </summary>
		/// <value>Numéro de boucle</value>
		[DataMember]
		public String EarTagNo { get; set; }

        /// <summary>
        /// Gets or sets the entry date in farm
        /// </summary>
        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Gets or sets the parity at entry date
        /// </summary>
        [DataMember]
        public int EntryParity { get; set; }

        /// <summary>
        /// Gets or sets the last event kind.
        /// </summary>
        /// <value>The type kind event.</value>
        [DataMember]
        public BreedingEventKind? LastEventKind { get; set; }

        /// <summary>
        /// Gets or sets the last event nature.
        /// </summary>
        /// <value>The nature event.</value>
        [DataMember]
        public BreedingEventNature? LastEventNature { get; set; }

        /// <summary>
        /// Gets or sets the last event date.
        /// </summary>
        /// <value>The date event.</value>
        [DataMember]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Gets or sets the last event parity.
        /// </summary>
        /// <value>The parity event.</value>
        [DataMember]
        public int? LastEventParity { get; set; }

        /// <summary>
        /// Gets or sets if there has been a covering on this batch
        /// </summary>
        /// <value>Indique s'il y a un événement saillie dans cette bande</value>
        [DataMember]
        public bool HasCovering { get; set; }

        /// <summary>
        /// Gets or sets the output date
        /// </summary>
        [DataMember]
        public Nullable<DateTime> OutputDate { get; set; }

        /// <summary>
        /// Gets or sets the output nature
        /// </summary>
        [DataMember]
        public BreedingEventNature? OutputNature { get; set; }
    }
}
