using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Représente un animal mis en saillie dans une bande
    /// </summary>
    [DataContract]
    public class BatchSow
    {
        /// <summary>
        /// Gets or sets the ID of the breeder that has been covering in this batch
        /// </summary>
        /// <value>Identifiant du reproducteur ayant eu au moins un chaleur dans cette bande</value>
        [DataMember, Key]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Gets or sets the registration number of this breeder
        /// </summary>
        /// <value>Le numéro d'engistrement de ce reproducteur</value>
        [DataMember]
        public String RegisterNo { get; set; }
        
        /// <summary>
        /// Gets or sets the ID of the batch on which this animal has occurs
        /// </summary>
        /// <value>Indique l'identifiant de la bande concernée</value>
        [DataMember]
        public Guid BatchId { get; set; }

        /// <summary>
        /// Gets or sets the date of the covering if any
        /// </summary>
        /// <value>La date de la saillie si oui</value>
        [DataMember]
        public Nullable<DateTime> CoveringDate { get; set; }

        /// <summary>
        /// Gets or sets the date of the farrowing if any
        /// </summary>
        /// <value>La date de la misebas si oui</value>
        [DataMember]
        public Nullable<DateTime> FarrowingDate { get; set; }

        /// <summary>
        /// Gets or sets the date of the weaning if any
        /// </summary>
        /// <value>La date du sevrage si oui</value>
        [DataMember]
        public Nullable<DateTime> WeaningDate { get; set; }

        /// <summary>
        /// Gets or sets the BreedingEvent Id of the covering
        /// </summary>
        /// <value>Identifiant de l'élément EP_BreedEvents concerné par cette cochette</value>
        [DataMember]
        public Guid BreedingEventId { get; set; }
    }
}
