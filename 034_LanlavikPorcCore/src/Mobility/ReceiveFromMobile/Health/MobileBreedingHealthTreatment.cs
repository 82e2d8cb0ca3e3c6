using System;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;
namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Health
{
    /// <summary>
    /// Mobile Health Treatment compound per person
    /// </summary>
    public class MobileBreedingHealthTreatment
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>

        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifier of the Health treatment.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Identifier of the Livestock.
        /// </summary>
        public Guid LivestockId { get; set; }

        /// <summary>
        /// Identifier of the PigletBreedingEvent.
        /// </summary>
        public Guid? PigletBreedingEventId { get; set; }
        
        /// <summary>
        /// Unique Code of the Treatment kind
        ///     B for Physiological Treatment
        ///     C for Vaccination
        ///     F for Other
        ///     G for Vitamin Operation
        ///     R for Reports
        ///     T for Treatment
        ///     V for Scheduled Operation
        /// </summary>
        public String TreatmentKind { get; set; }

        /// <summary>
        /// Unique Code of the Treatment nature
        ///     A for Male
        ///     F for Female
        ///     G for Group
        /// </summary>
        public String TreatmentNature { get; set; }

        /// <summary>
        /// Identifier of the Veterinary Product.
        /// </summary>
        public Guid VeterinaryProductId { get; set; }
        
        /// <summary>
        /// Date of the treatment.
        /// </summary>
        public DateTime TreatmentDate { get; set; }

        /// <summary>
        /// Dose Level of treatment
        /// </summary>
        public Decimal DoseLevel { get; set; }

        /// <summary>
        /// Unique code of the treatment unit
        /// </summary>
        public Int32 HealthUnit { get; set; }

        /// <summary>
        /// Application time of the treatment 
        /// </summary>
        public Int32? UnitFactor { get; set; }

        /// <summary>
        /// Treatment Duration
        /// </summary>
        public Int32 Duration { get; set; }

        /// <summary>
        /// Medication intervals
        /// </summary>
        public Int32? MedicationInterval { get; set; }

        /// <summary>
        /// Route of Administration (Oral Nasal ...)
        /// </summary>
        public String AdministrationRoute { get; set; }

        /// <summary>
        /// Treatment Withdrawal Period
        /// </summary>
        public Int32 WithdrawalPeriod { get; set; }

        /// <summary>
        /// Chine Withdrawal Period
        /// </summary>
        public Int32? ChineWithdrawalPeriod { get; set; }

        /// <summary>
        /// Unique Code of healt treatment reason
        /// </summary>
        public Guid? HealthReasonId { get; set; }

        /// <summary>
        /// Unique identifier of the prescriber
        /// </summary>
        public Guid? PrescriberThirdId { get; set; }

        /// <summary>
        /// Prescriber's ordinance number
        /// </summary>
        public string PrescriptionNo { get; set; }

        /// <summary>
        /// Number of progeny concerned by the treatment 
        /// </summary>
        public Int32? PigletNumber { get; set; }

        /// <summary>
        /// Comment
        /// </summary>
        public String Comment { get; set; }
        
    }
}
