namespace Lanlavik.Porc.Core.Breeding.Results.LastInformations
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Porc.Core.Common;

    /// <summary>
    /// Dernier évènement pour chaque truie
    /// </summary>
    [DataContract]
    public class BreedingLastInformation
    {
        #region Propriétés

        /// <summary>
        /// Identifiant du site de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Type du dernier évènement
        /// </summary>
        [DataMember]
        public LastEventKind EventKind { get; set; }

        /// <summary>
        /// Type du dernier évènement (libellé)
        /// </summary>
        [DataMember]
        public string EventKindLabel { get; set; }

        /// <summary>
        /// Date du dernier évènement
        /// </summary>
        [DataMember]
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Identifiant du lot de truies
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        #endregion
    }
}
