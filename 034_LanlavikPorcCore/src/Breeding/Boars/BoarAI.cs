using Lanlavik.Data;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Verrat IA
    /// </summary>
    [DataContract()]
    public class BoarAI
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
        /// Numero Officiel d'identification propre
        /// </summary>
        [DataMember()]
        public string OriginNo { get; set; }
        /// <summary>
        /// Numero d'identification originel  (Numero de l'élevage)
        /// </summary>
        [DataMember()]
        public string SpecificNo { get; set; }
        /// <summary>
        /// Nom d'usage
        /// </summary>
        [DataMember()]
        public string Name { get; set; }
        /// <summary>
        /// Numero d'identification du père
        /// </summary>
        [DataMember()]
        public string FatherAdditionalNo { get; set; }
        /// <summary>
        /// Numero d'identification du mère
        /// </summary>
        [DataMember()]
        public string MotherAdditionalNo { get; set; }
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
        /// Indicates whether the boar is imported. BoarAIFilter.IsImported filters on this flag.
        /// </summary>
        [DataMember()]
        public bool IsImported { get; set; }

        /// <summary>
        /// Indique si l'animal est tatoué
        /// </summary>
        [DataMember()]
        public bool IsTattooed { get; set; }
        /// <summary>
        /// Indique s'il existe un tatouage pour cet animal (si la tatouage est gérer)
        /// </summary>
        [DataMember()]
        public bool ExistTattooing { get; set; }

        /// <summary>
        /// Indique s'il n'existe qu'un seul tatouage pour cet animal mais qu'il est bien dans cet élevage (si la tatouage est gérer)
        /// </summary>
        [DataMember()]
        public bool OnlyOneTattooedAndInFarm { get; set; }

        /// <summary>
        /// Identifiant du tatouage associé (<code>NULL</code> si non tatoué)
        /// </summary>
        [DataMember()]
        public Guid? TattooingId { get; set; }


        /// <summary>
        /// Tiers du centre d'insémination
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
