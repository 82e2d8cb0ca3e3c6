using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
    /// <summary>Contient les éléments pour l'analyse de la HEALTH_TREATMENT_VETERINARY</summary>
    [DataContract]
    public class BreederPersistence
    {
        /// <summary>ID Truie</summary>
        [DataMember, Key]
        public Guid BreederId { get; set; }

        /// <summary>N° Boucle</summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>N° Complémentaire</summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>N° Tatouage</summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>Sexe</summary>
        [DataMember]
        public Sex Sex { get; set; }

        /// <summary>Date entrée élément reproducteur</summary>
        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>Parité entrée reproducteur</summary>
        [DataMember]
        public int? EntryParity { get; set; }

        /// <summary>Date de sortie</summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }

        /// <summary>Nature de sortie</summary>
        [DataMember]
        public BreedingEventNature? OutputNature { get; set; }

        /// <summary>Parité de l'évènement</summary>
        [DataMember]
        public int? EventParity { get; set; }

        /// <summary>Type d'évènement truie</summary>
        [DataMember]
        public BreedingEventKind? EventKind { get; set; }

        /// <summary>Nature évènement truie</summary>
        [DataMember]
        public BreedingEventNature? EventNature { get; set; }

        /// <summary>Date de l'évènement</summary>
        [DataMember]
        public DateTime? EventDate { get; set; }

        /// <summary>Couverte</summary>
        [DataMember]
        public bool? ExistCovering { get; set; }

        /// <summary>ID Bande</summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>ID Localisation truie</summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>Eliminée</summary>
        [DataMember]
        public bool ToCull { get; set; }

        /// <summary>Liste des lots passés par la truie</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>Date d'abattage min</summary>
        [DataMember]
        public DateTime SlaughterDateMin { get; set; }

        /// <summary>Date d'abattage min chinoise</summary>
        [DataMember]
        public DateTime? ChineSlaughterDateMin { get; set; }

        /// <summary>Date du premier traitement</summary>
        [DataMember]
        public DateTime TreatmentDate { get; set; }

        /// <summary>ID classe thérapeutique</summary>
        [DataMember]
        public string TherapeuticClassId { get; set; }

        /// <summary>Code produit vétérinaire</summary>
        [DataMember]
        public string VeterinaryProductCode { get; set; }

        /// <summary>Nom produit vétérinaire</summary>
        [DataMember]
        public string VeterinaryProductName { get; set; }

        /// <summary>ID motif traitement</summary>
        [DataMember]
        public Guid? HealthReasonId { get; set; }

        /// <summary>Durée des traitements</summary>
        [DataMember]
        public int Duration { get; set; }

        /// <summary>Délai d'attente</summary>
        [DataMember]
        public int WithdrawalPeriod { get; set; }

        /// <summary>Délai d'attente IGP</summary>
        [DataMember]
        public int? ChineWithdrawalPeriod { get; set; }

        /// <summary>Dose</summary>
        [DataMember]
        public decimal DoseLevel { get; set; }

        /// <summary>Code unité de santé</summary>
        [DataMember]
        public int HealthUnitId { get; set; }

        /// <summary>Equivalence</summary>
        [DataMember]
        public int? UnitFactorId { get; set; }

        /// <summary>Code posologie</summary>
        [DataMember]
        public string AdministrationRouteId { get; set; }

        /// <summary>Commentaire</summary>
        [DataMember]
        public string Comment { get; set; }

        /// <summary>Type traitement</summary>
        [DataMember]
        public TreatmentKind TreatmentKind { get; set; }

        /// <summary>Nature De Traitement</summary>
        [DataMember]
        public TreatmentNature TreatmentNature { get; set; }

        /// <summary>Constructeur</summary>
        public BreederPersistence()
        {
            // The list is created here so a new instance never exposes a null collection. The
            // DataContractSerializer skips constructors on deserialization, though, so a received
            // instance holds whatever the message carried, and the list can be null if the sender
            // sent none. Callers reading it after a WCF call should allow for that.
            SowsGroupIds = new List<Guid>();
        }
    }
}
