namespace Lanlavik.Porc.Core.Common.Localizations
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Represents a sub stage type.
    /// </summary>
    [EnumDescription("Core.Common.Localizations.SubStageType")]
    public enum SubStageType
    {
        /// <summary>
        /// None.
        /// </summary>
        [EnumValueDescription("None", "0")]
        None,

        /// <summary>
        /// Breeder - General.
        /// </summary>
        [EnumValueDescription("BreederGeneral", "A")]
        BreederGeneral,

        /// <summary>
        /// Breeder - Quarantine.
        /// </summary>
        [EnumValueDescription("BreederQuarantine", "B")]
        BreederQuarantine,

        /// <summary>
        /// Breeder - Waiting covering.
        /// </summary>
        [EnumValueDescription("BreederWaitingCovering", "C")]
        BreederWaitingCovering,

        /// <summary>
        /// Breeder - Pregnant.
        /// </summary>
        [EnumValueDescription("BreederPregnant", "D")]
        BreederPregnant,

        /// <summary>
        /// Breeder - Maternity.
        /// </summary>
        [EnumValueDescription("BreederMaternity", "E")]
        BreederMaternity,

        /// <summary>
        /// Post Weaning - General.
        /// </summary>
        [EnumValueDescription("PostWeaningGeneral", "F")]
        PostWeaningGeneral,

        /// <summary>
        /// Post Weaning - Nursery.
        /// </summary>
        [EnumValueDescription("PostWeaningNursery", "G")]
        PostWeaningNursery,

        /// <summary>
        /// Post Weaning - Standard.
        /// </summary>
        [EnumValueDescription("PostWeaningStandard", "H")]
        PostWeaningStandard,

        /// <summary>
        /// Fattening - General.
        /// </summary>
        [EnumValueDescription("FatteningGeneral", "I")]
        FatteningGeneral,

        /// <summary>
        /// Fattening - Pre Fattening.
        /// </summary>
        [EnumValueDescription("FatteningPreFattening", "J")]
        FatteningPreFattening,

        /// <summary>
        /// Fattening - Growth.
        /// </summary>
        [EnumValueDescription("FatteningGrowth", "K")]
        FatteningGrowth,

        /// <summary>
        /// Fattening - Finish.
        /// </summary>
        [EnumValueDescription("FatteningFinish", "L")]
        FatteningFinish,
        Unknown = None,
        Starting = BreederGeneral,
        StartingQuarantine = BreederQuarantine,
        StartingNursing = BreederMaternity,
        StartingHealing = BreederPregnant,
        StartingFattening = BreederWaitingCovering,
        Growing = PostWeaningGeneral,
        GrowingHealing = PostWeaningNursery,
        GrowingQuarantine = PostWeaningStandard,
        Other = FatteningGeneral,
        OtherHealing = FatteningPreFattening,
        OtherQuarantine = FatteningGrowth,
        Scrapping = FatteningFinish,
        Bat = BreederGeneral,
        Breeding = BreederGeneral,
        BreedingSubStage = BreederGeneral,
        COV = BreederWaitingCovering,
        Covering = BreederWaitingCovering,
        Farrowing = BreederMaternity,
        Lactation = BreederMaternity,
        Nursery = PostWeaningNursery,
        ProductionUnit = None,
        UnitProduction = ProductionUnit,
        Reproduction = BreederGeneral,
        Sow = BreederGeneral,
        Undefined = Unknown,
        Animal = 13,
        Batch = 14,
        Compartment = 15,
        CoveringRoom = 16,
        Pen = 17,
        Period = 18,
        Piece = 19,
        SowHousingLocalSubstage = 20,
        /// <summary>Names of the mobile sync service.</summary>
        Servicing = BreederWaitingCovering,
        Pregnancy = BreederPregnant,
        Suckling = BreederMaternity,
        Pregnancy_Farrowing = 21,
        BatchFilling = 22,
        FarrowingSow = 23,
        Gestation = 24,
        NoSubStage = 25,
        Pregnant = 26,
        PriceStage = 27,
        SelectionMaturing = 28,
        Standard = 29,
        Stop = 30,
        SupplyStage = 31,
        RearingMixedSite = 32,
        NursingPermitted = 33,
        SowsCycleLocalization = 34,
        LocalizationSubStage = 35,
        Localization = 36,
    }
}
