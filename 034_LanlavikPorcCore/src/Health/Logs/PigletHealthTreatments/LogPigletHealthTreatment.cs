using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding;
using System;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>Contient les éléments pour la sauvegarde d'un traitement sanitaire pour porcelet</summary>
    public class LogPigletHealthTreamentPigletNumber
    {
        #region Propriétés

        /// <summary> ID Traitement sanitaire</summary>
        public Guid TreatmentId { get; set; }

        /// <summary>Nombre de porcelet traité</summary>
        public int PigletNumber { get; set; }

        #endregion Propriétés
    }

    /// <summary>Contient les éléments pour la sauvegarde d'un traitement sanitaire pour porcelet</summary>
    [DataContract]
    public class LogPigletHealthTreatment
    {
        /// <summary>ID Traitement sanitaire</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>ID Truie</summary>
        [DataMember]
        public Guid SowId { get; set; }

        /// <summary>N° Boucle</summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>N° Complémentaire</summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>N° Tatouage</summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>Date d'évènement truie</summary>
        [DataMember]
        public DateTime EventDate { get; set; }

        /// <summary>ID Evènement truie</summary>
        [DataMember]
        public Guid BreedingEventId { get; set; }

        /// <summary>Type d'évènement truie</summary>
        [DataMember]
        public BreedingEventKind BreedingEventKind { get; set; }

        /// <summary>Nature d'évènement truie</summary>
        [DataMember]
        public BreedingEventNature BreedingEventNature { get; set; }

        /// <summary>Parité</summary>
        [DataMember]
        public int Parity { get; set; }

        /// <summary>ID Bande</summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>Age moyen du sevrage</summary>
        [DataMember]
        public int? WeanedAverageAge { get; set; }

        /// <summary>ID Localisation truie</summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>ID Produit vétérinaire</summary>
        [DataMember]
        public Guid VeterinaryProductId { get; set; }

        /// <summary>Date de traitement</summary>
        [DataMember]
        public DateTime TreatmentDate { get; set; }

        /// <summary>Nombre de porcelet</summary>
        [DataMember]
        public int? PigletNumber { get; set; }

        /// <summary>Type traitement</summary>
        [DataMember]
        public TreatmentKind TreatmentKind { get; set; }

        /// <summary>ID classe thérapeutique</summary>
        [DataMember]
        public string TherapeuticClassId { get; set; }

        /// <summary>ID motif traitement</summary>
        [DataMember]
        public Guid? HealthReasonId { get; set; }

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

        /// <summary>Durée des traitements</summary>
        [DataMember]
        public int Duration { get; set; }

        /// <summary>Intervalle des traitements</summary>
        [DataMember]
        public int? MedicationInterval { get; set; }

        /// <summary>Délai d'attente</summary>
        [DataMember]
        public int WithdrawalPeriod { get; set; }

        /// <summary>Délai d'attente IGP</summary>
        [DataMember]
        public int? ChineWithdrawalPeriod { get; set; }

        /// <summary>Nature De Traitement</summary>
        [DataMember]
        public TreatmentNature TreatmentNature { get; set; }

        /// <summary>Prestatire Operateur</summary>
        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        /// <summary>Nurmero Prescription</summary>
        [DataMember]
        public string PrescriptionNo { get; set; }

        /// <summary>Prestatire Vétérinaire</summary>
        [DataMember]
        public Guid? PrescriberThirdId { get; set; }

        /// <summary>
        /// Comment is free text and can be null. The class has no constructor, so every reference
        /// property starts as null.
        /// </summary>
        [DataMember]
        public string Comment { get; set; }
    }
}
