using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Parent du chepetel provisoire
    /// </summary>
    [DataContract]
    public class EntryTempHerdParent
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Numéro d'identification additionnel
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }
        /// <summary>
        /// Siret de l'élevage d'origine
        /// </summary>
        [DataMember]
        public string OriginSiteNumber { get; set; }
        /// <summary>
        /// Sexe
        /// </summary>
        [DataMember]
        public Sex Sex { get; set; }
        /// <summary>
        /// Code de la race
        /// </summary>
        [DataMember]
        public string BreedCode { get; set; }
        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }
    }
}
