using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
    /// <summary>
    /// Définit un traitement de porcelet
    /// </summary>
    [DataContract(Name = "PigletHealthTreatment", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public class PigletHealthTreatment : HealthTreatment
    {
        /// <summary>
        /// Id de la portée
        /// </summary>
        [DataMember(Name = "BreedingEventId", Order = 101)]
        public Guid? BreedingEventId { get; set; }

        /// <summary>
        /// Tous les porcelets
        /// </summary>
        [DataMember(Name = "AllPiglets", Order = 102)]
        public bool AllPiglets { get; set; }

        /// <summary>
        /// Numéro du porcelet si pas tous les porcelets
        /// </summary>
        [DataMember(Name = "PigletNumber", Order = 103)]
        public int? PigletNumber { get; set; }

        /// <summary>
        /// Id de la localisation (utilisée si tous les porcelets)
        /// </summary>
        [DataMember(Name = "LocalizationId", Order = 104)]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public PigletHealthTreatment()
        {

        }
    }
}
