using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;


namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    /// <summary>
    /// Encapsule les données des entrées/origines animale.
    /// </summary>
    [DataContract]
    public class LogBreedingEntry
    {
        /// <summary>
        /// Obtient ou définit l'identifiant unique de l'entrée/origine.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'unité de production (entité commerciale).
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique de l'animal.
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Obtient ou définit le n° national (NATINAL), essentiel pour la traçabilité de la bande génétique.
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Obtient ou définit le n° individuel usuel.
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit le n° spécifique.
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Obtient ou définit le sexe de l'animal.
        /// </summary>
        [DataMember]
        public Sex Sex { get; set; }

        /// <summary>
        /// Obtient ou définit la date d'entrée de l'animal dans l'élevage.
        /// </summary>
        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Obtient ou définit l'âge de l'animal à son entrée (en nombre de jours).
        /// </summary>
        [DataMember]
        public int EntryAge { get; set; }

        /// <summary>
        /// Obtient ou définit le rang de mise-bas de l'animal à son entrée.
        /// </summary>
        [DataMember]
        public int? EntryParity { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique de la souche.
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Obtient ou définit la date de naissance de l'animal.
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du tiers vendeur (élevage d'origine).
        /// </summary>
        [DataMember]
        public Guid? BirthThirdId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique du tiers acheteur (élevage de destination).
        /// </summary>
        [DataMember]
        public Guid? OriginThirdId { get; set; }

        /// <summary>
        /// Obtient ou définit le n° individuel usuel du père.
        /// </summary>
        [DataMember]
        public string AdditionalNoFather { get; set; }

        /// <summary>
        /// Obtient ou définit le n° individuel usuel de la mère.
        /// </summary>
        [DataMember]
        public string AdditionalNoMother { get; set; }

        /// <summary>
        /// Obtient ou définit le n° de facture associé à l'entrée/origine.
        /// </summary>
        [DataMember]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le n° de bon associé à l'entrée/origine.
        /// </summary>
        [DataMember]
        public string VoucherNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le prix de l'animal à l'entrée.
        /// </summary>
        [DataMember]
        public decimal? PurchasePrice { get; set; }

        /// <summary>
        /// Obtient ou définit le poids de l'animal à l'entrée.
        /// </summary>
        [DataMember]
        public decimal? EntryWeight { get; set; }

        /// <summary>
        /// Obtient ou définit la nature de l'entrée (interne / extenre)
        /// </summary>
        [DataMember]
        public BreedingEventNature BreedingEntryNature { get; set; }

        /// <summary>
        /// Obtient ou définit la cote à l'entrée.
        /// </summary>
        [DataMember]
        public string OriginNo { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro de la boucle auriculaire à l'entrée.
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de l'animal à l'entrée.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de trayons de l'animal à l'entrée.
        /// </summary>
        [DataMember]
        public int? TeatsNumber { get; set; }

        /// <summary>
        /// Obtient ou définit les commentaires associés à l'entrée.
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Obtient ou définit la date d'une éventuelle de première saillie.
        /// </summary>
        [DataMember]
        public DateTime? CoveringDate { get; set; }
    }
}
