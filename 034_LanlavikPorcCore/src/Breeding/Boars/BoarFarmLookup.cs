using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Verrat ferme pour l'export
    /// </summary>
    [DataContract()]
    public class BoarFarmLookup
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
        /// Indique si l'on veut aussi sélectionner les verrats ia
        /// </summary>
        [DataMember()]
        public bool IsUse { get; set; }
    }
}
