/*
 * Covering rule settings, held in plain get/set properties; the class implements
 * IMobileBreedingRule. It repeats the batch, age and interval block of the other breeding rules.
 * It then adds covering type, boar count, remarks, backfat, weaning filter and sanitary treatment
 * settings, plus free batch, localization and reform inputs.
 */
namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileCoveringRule : IMobileBreedingRule
    {
        #region Properties
        public System.Guid ProductionUnitId { get; set; }
        public MobileInputKind InputBatch { get; set; }
        public string ReferenceBatchKind { get; set; }
        public int AgeControlMin { get; set; }
        public int AgeControlMax { get; set; }
        public MobileMessage AgeControlErrorId { get; set; }
        public int IntervalLastEventMax { get; set; }
        public MobileMessage IntervalLastEventMaxErrorId { get; set; }
        public int IntervalReferenceMin { get; set; }
        public int IntervalReferenceMax { get; set; }
        public MobileMessage IntervalReferenceErrorId { get; set; }
        public MobileInputKind InputCoveringType { get; set; }
        /// <summary>
        /// InputBoarsNumber is an int count rather than a MobileInputKind, and it reads 0 until
        /// set. CoveringDateBoarErrorId is the message paired with the boar check.
        /// </summary>
        public int InputBoarsNumber { get; set; }
        public MobileMessage CoveringDateBoarErrorId { get; set; }
        public int InputRemarksNumber { get; set; }
        public MobileInputKind InputBackfatThickness { get; set; }
        /// <summary>
        /// WeanedFilterValue is a plain int with no paired message.
        /// </summary>
        public int WeanedFilterValue { get; set; }
        /// <summary>
        /// Sanitary treatment has two messages, one named as an error and one as a confirmation;
        /// which one applies is not decided here.
        /// </summary>
        public MobileMessage SanitoryTreatmentErrorId { get; set; }
        public MobileMessage SanitoryTreatmentConfirmId { get; set; }
        public MobileInputKind InputFreeBatch { get; set; }
        public bool RecopyFreeBatch { get; set; }
        public MobileInputKind InputBreederLocalization { get; set; }
        public string RecopyBreederLocalization { get; set; }
        public MobileInputKind InputSowToReform { get; set; }
        #endregion Properties
    }
}
