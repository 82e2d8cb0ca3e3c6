using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Entrée en élevage
    /// </summary>
    [DataContract]
    public class BreedingEntry
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public BreedingEntry()
        {
            // Instances built in code get a non-null Breeder, group list and covering. WCF
            // deserialization does not run this constructor, so received members may be null if
            // the sender omitted them.
            Breeder = new EntryBreeder();
            SowsGroupIds = new List<Guid>();
            // The covering gets a fresh Guid on every construction, so two new entries never share
            // a covering Id. The entry's own Id stays Guid.Empty until it is assigned.
            Covering = new BreedingCovering() { Id = Guid.NewGuid() };
        }

        #region Propriétés
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Animal entrée
        /// </summary>
        [DataMember]
        public EntryBreeder Breeder { get; set; }
        /// <summary>
        /// Identifiant du tiers d'origine
        /// </summary>
        [DataMember]
        public Guid? OriginThirdId { get; set; }
        /// <summary>
        /// Date d'entrée
        /// </summary>
        [DataMember]
        public DateTime? EntryDate { get; set; }
        /// <summary>
        /// Parité
        /// </summary>
        [DataMember]
        public int? Parity { get; set; }
        /// <summary>
        /// Nature de l'entrée
        /// </summary>
        [DataMember]
        public BreedingEventNature? Nature { get; set; }
        /// <summary>
        /// Poids
        /// </summary>
        [DataMember]
        public decimal? Weight { get; set; }
        /// <summary>
        /// Numéro du BL
        /// </summary>
        [DataMember]
        public string VoucherNumber { get; set; }
        /// <summary>
        /// Numéro de facture d'achat
        /// </summary>
        [DataMember]
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// Date de livraison
        /// </summary>
        [DataMember]
        public DateTime? DeliveryDate { get; set; }
        /// <summary>
        /// Montant d'achat
        /// </summary>
        [DataMember]
        public decimal? PurchasePrice { get; set; }
        /// <summary>
        /// Identifiants du lot d'adoption
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        [DataMember]
        public List<Guid> SowsGroupIds { get; set; }
        /// <summary>
        /// Mise bas
        /// </summary>
        [DataMember]
        public BreedingCovering Covering { get; set; }
        /// <summary>
        /// Origine de données
        /// </summary>
        [DataMember]
        public BreedingEntrySource Source { get; set; }
        /// <summary>
        /// Identifiant du tatouage de l'imtem s'il vient d'un tatouage
        /// </summary>
        [DataMember]
        public Guid? TattooingId { get; set; }
        /// <summary>
        /// Defaults to false when it is not sent.
        /// </summary>
        [DataMember]
        public bool IsTattooingRenewal { get; set; }
        /// <summary>
        /// Exist-t-il un Tatouage
        /// </summary>
        [DataMember]
        public bool ExistTattooing { get; set; }
        /// <summary>
        /// Un seul animal tatoué
        /// </summary>
        [DataMember]
        public bool OnlyOneTattooedAndInFarm { get; set; }
        /// <summary>
        /// Existe apres cet evenement
        /// </summary>
        [DataMember]
        public bool ExistAfterEvent { get; set; }
        /// <summary>
        /// L'animal provient d'une introduction des verrats en centre IA
        /// </summary>
        [DataMember]
        public bool IsBoarAI { get; set; }
        /// <summary>
        /// Existe il des saillies après le 50 ième jour ou en première verrat pour cet animal
        /// </summary>
        [DataMember]
        public bool ExistBoarCovering { get; set; }
        /// <summary>
        /// Identifiant de l'animal du cheptel provisoire, s'il vient du cheptel provisoire
        /// </summary>
        [DataMember]
        public Guid? EntryTempHerdItemId { get; set; }
        /// <summary>
        /// La date de naissance vient du cheptel provisoire
        /// </summary>
        [DataMember]
        public bool ExistTempHerdBirthDate { get; set; }
        /// <summary>
        /// Le Père vient du cheptel provisoire
        /// </summary>
        [DataMember]
        public bool ExistTempHerdFather { get; set; }
        /// <summary>
        /// La Mère vient du cheptel provisoire
        /// </summary>
        [DataMember]
        public bool ExistTempHerdMother { get; set; }
        /// <summary>
        /// Provient du pre-élevage
        /// </summary>
        [DataMember]
        public bool PreLivestock { get; set; }
        /// <summary>
        /// Identifiant de la localisation
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }
        /// <summary>
        /// La sortie de la truie produit vente.
        /// </summary>
        [DataMember]
        public bool IsCulled { get; set; }
        /// <summary>
        /// Remarques
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }
        /// <summary>
        /// Null when there is no first treatment date.
        /// </summary>
        [DataMember]
        public DateTime? FirstHealthTreatmentDate { get; set; }
        /// <summary>
        /// Defaults to false when it is not sent.
        /// </summary>
        [DataMember]
        public bool IsTreatmentToDelete { get; set; }
        #endregion

    }
}
