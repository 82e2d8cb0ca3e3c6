/*
 * Base data contract for a health treatment on a sow sheet. It holds the kind, production unit,
 * product, date, dose, units, duration, interval, administration route, withdrawal periods,
 * reason, operator, prescriber and comment. Both subclasses are declared as known types, so either
 * can travel where this base type is declared.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Health;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [KnownType(typeof(SowSheetBreederHealthTreatment))]
    [KnownType(typeof(SowSheetPigletHealthTreatment))]
    public class SowSheetHealthTreatment
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public TreatmentKind Kind { get; set; }

        /// <summary>
        /// Not nullable, so an unset production unit reads as Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; } = Guid.Empty;

        [DataMember]
        public Guid? VeterinaryProductId { get; set; } = null;

        [DataMember]
        public DateTime? TreatmentDate { get; set; } = null;

        [DataMember]
        public decimal? DoseLevel { get; set; } = null;

        /// <summary>
        /// Integer identifiers, unlike the Guid references elsewhere in this contract.
        /// </summary>
        [DataMember]
        public int? HealthUnitId { get; set; }

        [DataMember]
        public int? UnitFactorId { get; set; }

        [DataMember]
        public int? Duration { get; set; } = null;

        [DataMember]
        public int? MedicationInterval { get; set; } = null;

        /// <summary>
        /// A string identifier, unlike the numeric and Guid references around it.
        /// </summary>
        [DataMember]
        public string AdministrationRouteId { get; set; } = null;

        /// <summary>
        /// Two separate withdrawal periods are kept, each optional and independent of the other.
        /// </summary>
        [DataMember]
        public int? WithdrawalPeriod { get; set; } = null;

        [DataMember]
        public int? ChineWithdrawalPeriod { get; set; } = null;

        [DataMember]
        public Guid? HealthReasonId { get; set; } = null;

        [DataMember]
        public Guid? OperatorThirdId { get; set; } = null;

        [DataMember]
        public Guid? PrescriberThirdId { get; set; } = null;

        [DataMember]
        public string PrescriptionNo { get; set; } = null;

        //-----------------------------------------------------------------------
        [DataMember]
        public string Comment { get; set; } = null;

    }
}
