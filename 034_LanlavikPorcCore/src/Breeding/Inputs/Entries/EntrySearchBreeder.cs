using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Élevage à rechercher entrant dans l'élevage courant
    /// </summary>
    [DataContract]
    public class EntrySearchBreeder
    {
        /// <summary>
        /// Code de l'élevage
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Identifiant du tatouage de l'imtem s'il vient d'un tatouage
        /// </summary>
        [DataMember]
        public Guid? TattooingId { get; set; }
        /// <summary>
        /// Identifiant de l'animal du cheptel provisoire, s'il vient du cheptel provisoire
        /// </summary>
        [DataMember]
        public Guid? TempHerdItemId { get; set; }
        /// <summary>
        /// Identifiant de l'utilisateur sur le Centre de Ressource si item présent sur le CR
        /// </summary>
        [DataMember]
        public int? RepositoryEditorId { get; set; }
        /// <summary>
        /// Origine des données
        /// </summary>
        [DataMember]
        public BreedingEntrySource Source { get; set; }
        /// <summary>
        /// Identifiant de l'élevage du tatoué, s'il vient du tatoué
        /// </summary>
        [DataMember]
        public Guid? TattooingFarmId { get; set; }
        /// <summary>
        /// Identifiant de l'atelier du tatoué
        /// </summary>
        [DataMember]
        public Guid? TattooingProductionUnitId { get; set; }
        /// <summary>
        /// Identifiant de l'atelier de l'animal du cheptel provisoire, s'il vient du cheptel provisoire
        /// </summary>
        [DataMember]
        public Guid? TempHerdProductionUnitId { get; set; }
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
        /// Siret de l'éleveur d'origine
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
        /// Identifiant de la race
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }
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
        public Guid? FatherId { get; set; }
        /// <summary>
        /// No additionnel du père
        /// </summary>
        [DataMember]
        public string FatherAdditionalNo { get; set; }
        /// <summary>
        /// No additionnel de la mère du père
        /// </summary>
        [DataMember]
        public string FatherMotherAdditionalNo { get; set; }
        /// <summary>
        /// No additionnel du père du père
        /// </summary>
        [DataMember]
        public string FatherFatherAdditionalNo { get; set; }
        /// <summary>
        /// Code race du père
        /// </summary>
        [DataMember]
        public string FatherBreedCode { get; set; }
        /// <summary>
        /// SIRET de l'élevage du père
        /// </summary>
        [DataMember]
        public string FatherOriginSiteNumber { get; set; }
        /// <summary>
        /// Date de naissance du père
        /// </summary>
        [DataMember]
        public DateTime? FatherBirthDate { get; set; }
        /// <summary>
        /// Identifiant de la mère
        /// </summary>
        [DataMember]
        public Guid? MotherId { get; set; }
        /// <summary>
        /// No additionnel de la mère
        /// </summary>
        [DataMember]
        public string MotherAdditionalNo { get; set; }
        /// <summary>
        /// No additionnel de la mère de la mère
        /// </summary>
        [DataMember]
        public string MotherMotherAdditionalNo { get; set; }
        /// <summary>
        /// No additionnel du père de la mère
        /// </summary>
        [DataMember]
        public string MotherFatherAdditionalNo { get; set; }
        /// <summary>
        /// Code race de la mère
        /// </summary>
        [DataMember]
        public string MotherBreedCode { get; set; }
        /// <summary>
        /// SIRET de l'élevage de la mère
        /// </summary>
        [DataMember]
        public string MotherOriginSiteNumber { get; set; }
        /// <summary>
        /// Date de naissance de la mère
        /// </summary>
        [DataMember]
        public DateTime? MotherBirthDate { get; set; }
        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Le tatoué est vendu
        /// </summary>
        [DataMember]
        public bool TattooingIsSold { get; set; }
        /// <summary>
        /// poids d'entrée
        /// </summary>
        [DataMember]
        public Decimal? Weight { get; set; }
        /// <summary>
        /// Date de sortie du numéro de clair
        /// </summary>
        [DataMember]
        public DateTime? RegisterNoOutputDate { get; set; }
        /// <summary>
        /// Numéro de clair utilisé
        /// </summary>
        [DataMember]
        public bool IsRegisterNoUse { get; set; }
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
        /// Siret du destinataire de l'intercharge
        /// </summary>
        [DataMember]
        public string DeliveryRecipientSiteNumber { get; set; }
        /// <summary>
        /// Numéro de cycle de la mise bas
        /// </summary>
        [DataMember]
        public int? CoveringCycleNo { get; set; }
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
        /// <summary>
        /// Covering boar id (null while its additional number is not recognised)
        /// </summary>
        [DataMember]
        public Guid? CoveringBoarId { get; set; }
    }
}
