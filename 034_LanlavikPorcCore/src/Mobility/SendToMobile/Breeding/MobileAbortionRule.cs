/*
 * Abortion rule settings, held in plain get/set properties with no logic of its own; the class
 * implements IMobileBreedingRule. The batch, age and interval block at the top is declared the
 * same way on the covering and adoptive weaning rule classes. Each numeric bound there is paired
 * with a MobileMessage property.
 */
namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileAbortionRule : IMobileBreedingRule
    {
        #region Properties
        public System.Guid ProductionUnitId { get; set; }
        public MobileInputKind InputBatch { get; set; }
        public string ReferenceBatchKind { get; set; }
        /// <summary>
        /// AgeControlMin and AgeControlMax form one range, and as ints both read 0 until set, so an
        /// unset pair is 0 to 0.
        /// </summary>
        public int AgeControlMin { get; set; }
        public int AgeControlMax { get; set; }
        public MobileMessage AgeControlErrorId { get; set; }
        public int IntervalLastEventMax { get; set; }
        public MobileMessage IntervalLastEventMaxErrorId { get; set; }
        public int IntervalReferenceMin { get; set; }
        public int IntervalReferenceMax { get; set; }
        public MobileMessage IntervalReferenceErrorId { get; set; }
        public MobileInputKind InputRunt { get; set; }
        /// <summary>
        /// RuntNumberMax is a plain int, while the Runt count it lines up with on
        /// MobileBreedingAbortion is an int? that may be null.
        /// </summary>
        public int RuntNumberMax { get; set; }
        public int InputRemarksNumber { get; set; }
        public MobileInputKind InputBackfatThickness { get; set; }
        public MobileInputKind InputFreeBatch { get; set; }
        /// <summary>
        /// RecopyFreeBatch is a bool, but RecopyBreederLocalization further down is a string, so
        /// the two recopy settings are not read the same way.
        /// </summary>
        public bool RecopyFreeBatch { get; set; }
        public MobileInputKind InputBreederLocalization { get; set; }
        public string RecopyBreederLocalization { get; set; }
        public MobileInputKind InputSowToReform { get; set; }
        #endregion Properties
    }
}
