/*
 * One health treatment given to an animal, keyed by Id and LivestockId. It holds the product,
 * date, dose, unit, duration and withdrawal periods, along with optional reason, prescriber,
 * prescription, piglet count and a comment. It is a plain data object with no checks.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Health
{
    public class MobileBreedingHealthTreatment
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public Guid LivestockId { get; set; }
        public string TreatmentKind { get; set; }
        public string TreatmentNature { get; set; }
        public Guid VeterinaryProductId { get; set; }
        public DateTime TreatmentDate { get; set; }
        /// <summary>
        /// DoseLevel, HealthUnit, Duration and WithdrawalPeriod are non-nullable here, though the
        /// same fields are nullable in part on the protocol and product classes.
        /// </summary>
        public decimal DoseLevel { get; set; }
        public int HealthUnit { get; set; }
        public int? UnitFactor { get; set; }
        public int Duration { get; set; }
        public int? MedicationInterval { get; set; }
        public string AdministrationRoute { get; set; }
        public int WithdrawalPeriod { get; set; }
        /// <summary>
        /// ChineWithdrawalPeriod and MedicationInterval are nullable and may be left empty.
        /// </summary>
        public int? ChineWithdrawalPeriod { get; set; }
        public Guid? HealthReasonId { get; set; }
        public Guid? PrescriberThirdId { get; set; }
        public string PrescriptionNo { get; set; }
        /// <summary>
        /// PigletNumber is nullable, so a treatment may carry no piglet count.
        /// </summary>
        public int? PigletNumber { get; set; }
        public bool SynchronizedTreatment { get; set; }
        public string Comment { get; set; }
        #endregion Properties
    }
}
