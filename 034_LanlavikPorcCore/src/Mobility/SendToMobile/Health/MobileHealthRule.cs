/*
 * Health treatment rule settings, held in plain properties. They cover three input kinds, an int
 * DDayControl with its message, and a set of treatment error messages.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Health
{
    public class MobileHealthRule
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }

        public MobileInputKind InputPrescriber { get; set; }
        public MobileInputKind InputPrescriptionNo { get; set; }
        public MobileInputKind InputChineWithDrawalPeriod { get; set; }
        /// <summary>
        /// DDayControl is an int that reads 0 until set, and DDayControlErrorId is its paired
        /// message.
        /// </summary>
        public int DDayControl { get; set; }
        public MobileMessage DDayControlErrorId { get; set; }
        /// <summary>
        /// The remaining messages have no bound property beside them in this class.
        /// </summary>
        public MobileMessage TreatmentDateMinErrorId { get; set; }
        public MobileMessage TreatmentDatePigletIntervalErrorId { get; set; }
        public MobileMessage TreatmentDateBreederIntervalErrorId { get; set; }
        public MobileMessage TreatmentPigletNumberErrorId { get; set; }
        public MobileMessage TreatmentDurationErrorId { get; set; }
        public MobileMessage TreatmentMedicationIntervalOneDayErrorId { get; set; }
        public MobileMessage TreatmentMedicationIntervalErrorId { get; set; }
        #endregion Properties
    }
}
