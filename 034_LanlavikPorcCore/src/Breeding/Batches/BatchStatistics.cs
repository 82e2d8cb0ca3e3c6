using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Représente un résumé de ce qui c'est passé dans une bande
    /// </summary>
    [DataContract]
    public class BatchStatistics
    {
        /// <summary>
        /// Gets or sets the ID of the concerned batch
        /// </summary>
        /// <value>Identifiant de la bande concernée</value>
        [DataMember]
        public Guid BatchId { get; set; }

        /// <summary>
        /// Gets or sets the CoveredSow
        /// </summary>
        /// <value>Nombre de truies en saillies</value>
        [DataMember]
        public short CoveredSow { get; set; }

        /// <summary>
        /// Gets or sets the FarrowingSow
        /// </summary>
        /// <value>Nombre de truies en mises bas</value>
        [DataMember]
        public short FarrowingSow { get; set; }

        /// <summary>
        /// Gets or sets the WeanedSow
        /// </summary>
        /// <value>Nombre de truies ayant encore au moins une portée dans cette bande</value>
        [DataMember]
        public short WeanedSow { get; set; }

        /// <summary>
        /// Gets or sets the IsEnded
        /// </summary>
        /// <value>Indique si l'élément est terminé</value>
        [DataMember]
        public bool IsEnded { get; set; }

    }
}
