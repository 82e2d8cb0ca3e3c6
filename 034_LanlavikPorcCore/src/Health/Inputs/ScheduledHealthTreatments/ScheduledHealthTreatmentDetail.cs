using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// Definit le détail d'un traitement prévu
    /// </summary>
    [DataContract(Name = "ScheduledHealthTreatmentDetail", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public class ScheduledHealthTreatmentDetail
    {
        /// <summary>
        /// Id de la reproductrice
        /// </summary>
       [Key]
        [DataMember(Name = "BreederId", Order = 101)]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Parité
        /// </summary>
        [DataMember(Name = "Parity", Order = 102)]
        public int? Parity { get; set; }

        /// <summary>
        /// Id de la bande
        /// </summary>
        [DataMember(Name = "BatchId", Order = 103)]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Id de la localisation courante
        /// </summary>
        [DataMember(Name = "LocalizationId", Order = 104)]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Type du dernier événement
        /// </summary>
        [DataMember(Name = "LastEventKind", Order = 105)]
        public BreedingEventKind? LastEventKind { get; set; }

        /// <summary>
        /// Nature du dernier événement
        /// </summary>
        [DataMember(Name = "LastEventNature", Order = 106)]
        public BreedingEventNature? LastEventNature { get; set; }

        /// <summary>
        /// Date du dernier événement
        /// </summary>
        [DataMember(Name = "LastEventDate", Order = 107)]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Nombre de porcelets nés vivants de la portée choisi pour les porcelets
        /// </summary>
        [DataMember(Name = "PigletsNumber", Order = 108)]
        public int? PigletsNumber { get; set; }

		/// <summary>
		/// Propriété permettant de savoir si la truie est sélectionner (pour traitement ou pour vaccination)
		/// </summary>
		[DataMember(Name = "IsSelect", Order = 109)]
        public bool IsSelect { get; set; }

		/// <summary>
		/// Propriété indiquant si la truie est de type 'Cochette'
		/// </summary>
		[DataMember(Name = "IsGilt", Order = 110)]
        public bool IsGilt { get; set; }

    }
}
