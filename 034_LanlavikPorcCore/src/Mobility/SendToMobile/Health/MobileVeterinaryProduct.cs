/*
 * One veterinary product with its default dose, unit, route, interval, duration and withdrawal
 * periods. It also carries an optional use-date window, an instruction link and a Visible flag.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Health
{
    public class MobileVeterinaryProduct
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string TreatmentKind { get; set; }
        /// <summary>
        /// Dose, unit factor, interval, duration and the second withdrawal period are nullable.
        /// HealthUnit and WithdrawalPeriod are plain ints that read 0 until set.
        /// </summary>
        public decimal? DoseLevel { get; set; }
        public int HealthUnit { get; set; }
        public int? UnitFactor { get; set; }
        public string AdministrationRoute { get; set; }
        public int? MedicationInterval { get; set; }
        public int? Duration { get; set; }
        public int WithdrawalPeriod { get; set; }
        public int? ChineWithdrawalPeriod { get; set; }
        /// <summary>
        /// StartUseDate and EndUseDate may each be null; nothing here checks their order.
        /// </summary>
        public DateTime? StartUseDate { get; set; }
        public DateTime? EndUseDate { get; set; }
        public string InstructionLink { get; set; }
        public bool Visible { get; set; }
        #endregion Properties
    }
}
