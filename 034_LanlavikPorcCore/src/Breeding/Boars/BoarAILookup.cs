using Lanlavik.Data;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Verrat IA de référenciel Lookup
    /// </summary>
    [DataContract()]
    public class BoarAILookup
    {
        /// <summary>
        /// Identifiant du verrat IA / Reproducteur
        /// </summary>
        [DataMember()]
        [Key()]
        public Guid Id { get; set; }


        /// <summary>
        /// Numero d'identification pour les femelles
        /// </summary>
        [DataMember()]
        public string AdditionalNo { get; set; }


        /// <summary>
        /// Nom d'usage
        /// </summary>
        [DataMember()]
        public string Name { get; set; }

        /// <summary>
        /// Race
        /// </summary>
        [DataMember()]
        public Guid? BreedId { get; set; }
        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember()]
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Date de mise en production
        /// </summary>
        [DataMember()]
        public DateTime? StartProductionDate { get; set; }
        /// <summary>
        /// Date de fin de mise en production
        /// </summary>
        [DataMember()]
        public DateTime? EndProductionDate { get; set; }
        /// <summary>
        /// Indique si le reproducteur est utilisé pour l'ia
        /// </summary>
        [DataMember()]
        public bool IsUse { get; set; }
        /// <summary>
        /// Tiers de Centre d'Inséminition
        /// </summary>
        [DataMember()]
        public Guid? CenterAIThirdId { get; set; }
        /// <summary>
        /// Identifiant de l'élevage de l'origine (Si IA interne)
        /// </summary>
        [DataMember()]
        public Guid? FarmAIId { get; set; }
    }
}
