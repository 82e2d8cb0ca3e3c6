using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Animal du chepetel provisoire
    /// </summary>
    [DataContract]
    public class EntryTempHerdItem
    {
        /// <summary>
        /// Ientifiant
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Not nullable: if this is never assigned it stays Guid.Empty, so an empty value cannot be
        /// told apart from "no production unit" by a null check.
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }
        /// <summary>
        /// Identifiant de l'utilisateur sur le Centre de Ressource si item présent sur le CR
        /// </summary>
        [DataMember]
        public int? RepositoryEditorId { get; set; }
        /// <summary>
        /// Siret de l'élevage
        /// </summary>
        [DataMember]
        public string SiteNumber { get; set; }
        /// <summary>
        /// Numéro d'identification additionnele
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }
        /// <summary>
        /// Numéro d'identification  d'origine
        /// </summary>
        [DataMember]
        public string OriginNo { get; set; }
        /// <summary>
        /// Siret de l'élevage d'origine
        /// </summary>
        [DataMember]
        public string OriginSiteNumber { get; set; }
        /// <summary>
        /// Rang de portée
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }
        /// <summary>
        /// Numéro de clair
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }
        /// <summary>
        /// Numéro de boucle
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }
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
        /// Nombre de trayons
        /// </summary>
        [DataMember]
        public int? TeatsNumber { get; set; }
        /// <summary>
        /// Identifiant du père
        /// </summary>
        [DataMember]
        public Guid? FatherBreederId { get; set; }
        /// <summary>
        /// Code race du père
        /// </summary>
        [DataMember]
        public string FatherBreedCode { get; set; }
        /// <summary>
        /// Identifiant de la mère
        /// </summary>
        [DataMember]
        public Guid? MotherBreederId { get; set; }
        /// <summary>
        /// Code race de la mère
        /// </summary>
        [DataMember]
        public string MotherBreedCode { get; set; }
        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Date de livraison
        /// </summary>
        [DataMember]
        public DateTime? DeliveryDate { get; set; }
        /// <summary>
        /// Numéro de l'intercharge
        /// </summary>
        [DataMember]
        public string DeliveryNumber { get; set; }
        /// <summary>
        /// poids d'entrée
        /// </summary>
        [DataMember]
        public Decimal? Weight { get; set; }
        /// <summary>
        /// Num du cycle de la mise bas
        /// </summary>
        [DataMember]
        public int? CoveringParity { get; set; }
        /// <summary>
        /// Date de la mise bas
        /// </summary>
        [DataMember]
        public DateTime? CoveringDate { get; set; }
        /// <summary>
        /// Code du type de la mise bas
        /// </summary>
        [DataMember]
        public string CoveringTypeCode { get; set; }
        /// <summary>
        /// Numéro additionnel du verrat
        /// </summary>
        [DataMember]
        public string CoveringBoarAdditionalNo { get; set; }
    }
}
