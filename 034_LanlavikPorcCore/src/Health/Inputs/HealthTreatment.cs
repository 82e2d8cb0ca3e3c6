using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common;

    /// <summary>
    /// Traitement appliqué sur un ou plusieur individus d'une bande ou d'un lot. Représente un "motif" sanitaires
    /// </summary>
    [KnownType(typeof(BreederHealthTreatments.BreederHealthTreatment))]
    [KnownType(typeof(PreloadedHealthTreatments.PreloadedHealthTreatment))]
    [KnownType(typeof(PigletHealthTreatments.PigletHealthTreatment))]
    [DataContract]
    public class HealthTreatment
    {
        /// <summary>
        /// Assesseurs Id
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Assesseurs Kind
        /// </summary>
        [DataMember]
        public TreatmentKind Kind { get; set; }

        /// <summary>
        /// Assesseurs BreederId
        /// </summary>
        [DataMember]
        public Guid? BreederId { get; set; }

        /// <summary>
        /// Assesseurs VeterinaryProductId
        /// </summary>
        [DataMember]
        public Guid? VeterinaryProductId { get; set; }

        /// <summary>
        /// Assesseurs TreatmentDate
        /// </summary>
        [DataMember]
        public DateTime? TreatmentDate { get; set; }

        /// <summary>
        /// Assesseurs DoseLevel
        /// </summary>
        [DataMember]
        public decimal? DoseLevel { get; set; }

        /// <summary>
        /// Assesseurs HealthUnitId
        /// </summary>
        [DataMember]
        public int? HealthUnitId { get; set; }

        /// <summary>
        /// Assesseurs UnitFactorId
        /// </summary>
        [DataMember]
        public int? UnitFactorId { get; set; }

        /// <summary>
        /// Assesseurs Duration
        /// </summary>
        [DataMember]
        public int? Duration { get; set; }

        /// <summary>
        /// Assesseurs MedicationInterval
        /// </summary>
        [DataMember]
        public int? MedicationInterval { get; set; }

        /// <summary>
        /// Assesseurs AdministrationRouteId
        /// </summary>
        [DataMember]
        public string AdministrationRouteId { get; set; }

        /// <summary>
        /// Assesseurs WithdrawalPeriod
        /// </summary>
        [DataMember]
        public int? WithdrawalPeriod { get; set; }

        /// <summary>
        /// Assesseurs ChineWithdrawalPeriod
        /// </summary>
        [DataMember]
        public int? ChineWithdrawalPeriod { get; set; }

        /// <summary>
        /// Assesseurs HealthReasonId
        /// </summary>
        [DataMember]
        public Guid? HealthReasonId { get; set; }

        /// <summary>
        /// Assesseurs OperatorThirdId
        /// </summary>
        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        /// <summary>
        /// Assesseurs PrescriberThirdId
        /// </summary>
        [DataMember]
        public Guid? PrescriberThirdId { get; set; }

        /// <summary>
        /// Assesseurs PrescriptionNo
        /// </summary>
        [DataMember]
        public string PrescriptionNo { get; set; }

        /// <summary>
        /// Assesseurs Comment
        /// </summary>
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Assesseurs BatchId
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }
    }
}
