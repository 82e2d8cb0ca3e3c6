/*
 * Adoptive weaning rule settings, held in plain get/set properties with no logic; the class
 * implements IMobileBreedingRule. It repeats the batch, age and interval block of the other
 * breeding rules. It then adds piglet-specific settings: a detailed mortality group, weighing by
 * total weight, and checks on age and piglet balance. Each of these comes with its own
 * MobileMessage property.
 */
namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileAdoptiveWeaningRule : IMobileBreedingRule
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
        /// <summary>
        /// AdoptedNumberErrorId is the only adoption-count setting here; no matching bound property
        /// is declared beside it.
        /// </summary>
        public MobileMessage AdoptedNumberErrorId { get; set; }
        /// <summary>
        /// The four detail mortality input kinds line up by name with Number, Date,
        /// PigletMortalityId and Weight on MobileBreedingEventPigletMortalityValue. Each of date,
        /// number and weight has its own error message below.
        /// </summary>
        public MobileInputKind InputDetailMortality { get; set; }
        public MobileInputKind InputDetailMortalityDate { get; set; }
        public MobileInputKind InputDetailMortalityCode { get; set; }
        public MobileInputKind InputDetailMortalityWeight { get; set; }
        /// <summary>
        /// InputDetailMortalityDistinctCodeNumber is an int count, not a MobileInputKind; it reads
        /// 0 until set. It is paired with DetailMortalityDistinctCodeNumberErrorId.
        /// </summary>
        public int InputDetailMortalityDistinctCodeNumber { get; set; }
        public MobileMessage DetailMortalityDistinctCodeNumberErrorId { get; set; }
        public MobileMessage DetailMortalityDateErrorId { get; set; }
        public MobileMessage DetailMortalityNumberErrorId { get; set; }
        public MobileMessage DetailMortalityWeightErrorId { get; set; }
        /// <summary>
        /// InputWeanedByTotalWeight lines up with the nullable WeanedTotalWeight on
        /// MobileBreedingAdoptiveWeaning, and AverageWeanedByWeightErrorId is its paired message.
        /// </summary>
        public MobileInputKind InputWeanedByTotalWeight { get; set; }
        public MobileMessage AverageWeanedByWeightErrorId { get; set; }
        public MobileMessage WeanedByAgeErrorId { get; set; }
        public MobileMessage PigletsBalanceErrorId { get; set; }
        public MobileInputKind InputSowToReform { get; set; }

        /// <summary>
        /// The two remark settings are int counts rather than input kinds: one for the sow and one
        /// for the piglets.
        /// </summary>
        public int InputRemarksNumber { get; set; }
        public int InputPigletsRemarksNumber { get; set; }
        public MobileInputKind InputBackfatThickness { get; set; }
        public MobileInputKind InputPigletsLocalization { get; set; }
        public MobileInputKind InputFreeBatch { get; set; }
        public bool RecopyFreeBatch { get; set; }
        public MobileInputKind InputBreederLocalization { get; set; }
        public string RecopyBreederLocalization { get; set; }
        #endregion Properties
    }
}
