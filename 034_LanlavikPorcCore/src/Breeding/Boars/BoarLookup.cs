using Lanlavik.Data;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Un reproducteur de référentiel Lookup
    /// </summary>
    [DataContract()]
    public class BoarLookup
    {
        
        /// <summary>
        /// Identifiant du reproducteur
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
        public string SpecificNo { get; set; }

        /// <summary>
        /// Numero de livre généalogique (pour les mâles)
        /// </summary>
        [DataMember()]
        public string RegisterNo { get; set; }
        
        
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
        /// Date d'entrée
        /// </summary>
        [DataMember()]
        public DateTime? EntryDate { get; set; }
        /// <summary>
        /// Date de sortie
        /// </summary>
        [DataMember()]
        public DateTime? OutputDate { get; set; }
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
        /// Indique si le reproducteur est un verrat ia
        /// </summary>
        [DataMember()]
        public bool IsBoarAI { get; set; }
        /// <summary>
        /// Indique si le reproducteur est utilisé
        /// </summary>
        [DataMember()]
        public bool IsUse { get; set; }
        /// <summary>
        /// Tiers Centre d'Insemination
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
