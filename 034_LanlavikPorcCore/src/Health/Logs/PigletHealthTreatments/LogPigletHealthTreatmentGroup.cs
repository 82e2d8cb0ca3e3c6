using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding;
using System;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>Contient les éléments pour la sauvegarde du traitement sanitaire</summary>
    [DataContract]
    public class LogPigletHealthTreatmentGroup
    {
        /// <summary>ID Bande</summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>Date de traitement</summary>
        [DataMember]
        public DateTime TreatmentDate { get; set; }

        /// <summary>Type traitement</summary>
        [DataMember]
        public TreatmentKind TreatmentKind { get; set; }

        /// <summary>ID motif traitement</summary>
        [DataMember]
        public Guid? HealthReasonId { get; set; }

        /// <summary>ID Produit vétérinaire</summary>
        [DataMember]
        public Guid VeterinaryProductId { get; set; }

        /// <summary>Nombre de reproducteur</summary>
        [DataMember]
        public int? BreederNumber { get; set; }

        /// <summary>Nombre de porcelet</summary>
        [DataMember]
        public int? PigletNumber { get; set; }

        /// <summary>ID classe thérapeutique</summary>
        [DataMember]
        public string TherapeuticClassId { get; set; }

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

        /// <summary>Délai d'attente</summary>
        [DataMember]
        public int WithdrawalPeriod { get; set; }

        /// <summary>Délai d'attente IGP</summary>
        [DataMember]
        public int? ChineWithdrawalPeriod { get; set; }

        /// <summary>Nature De Traitement</summary>
        [DataMember]
        public TreatmentNature TreatmentNature { get; set; }

        /// <summary>Prestataire Opérateur</summary>
        [DataMember]
        public string OperatorThirds { get; set; }

        /// <summary>Nurmero Prescriptionq</summary>
        [DataMember]
        public string PrescriptionNos { get; set; }

        /// <summary>Prestatire Vétérinaire</summary>
        [DataMember]
        public string PrescriberThirds { get; set; }
    }
}
