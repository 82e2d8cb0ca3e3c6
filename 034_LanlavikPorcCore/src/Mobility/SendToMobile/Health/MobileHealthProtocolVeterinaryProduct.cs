/*
 * One veterinary product line within a health protocol, linked by HealthProtocolId and
 * VeterinaryProductId.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Health
{
    public class MobileHealthProtocolVeterinaryProduct
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid HealthProtocolId { get; set; }
        /// <summary>
        /// Id is an int here, unlike the Guid Ids on most other classes.
        /// </summary>
        public int Id { get; set; }
        public Guid VeterinaryProductId { get; set; }
        /// <summary>
        /// DoseLevel, Duration, MedicationInterval, UnitFactor and ChineWithdrawalPeriod are
        /// nullable. HealthUnit and WithdrawalPeriod are plain ints that read 0 until set.
        /// </summary>
        public decimal? DoseLevel { get; set; }
        public int HealthUnit { get; set; }
        public int? UnitFactor { get; set; }
        public string AdministrationRoute { get; set; }
        public int? MedicationInterval { get; set; }
        public int? Duration { get; set; }
        public int WithdrawalPeriod { get; set; }
        public int? ChineWithdrawalPeriod { get; set; }
        #endregion Properties
    }
}
