using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Catégorie d'événements auquels la remarque s'applique
    /// </summary>
    [EnumDescription("Core.Common.Remarks.RemarkConceptKind")]
    public enum RemarkConceptKind
    {
        /// <summary>
        /// None
        /// </summary>
        [EnumValueDescription("None", "0", VisibleInLookup = false)]
        None = 0,
        /// <summary>
        /// Ferme
        /// </summary>
        [EnumValueDescription("Farm", "F")]
        Farm = 1,
        /// <summary>
        /// Unité de production
        /// </summary>
        [EnumValueDescription("ProductionUnit", "U")]
        ProductionUnit = 2,
        /// <summary>
        /// Un événement : NT ou saillie...
        /// </summary>
        [EnumValueDescription("Event", "E")]
        Event = 3,
        /// <summary>
        /// Pour Noté l'état des animaux.
        /// </summary>
        [EnumValueDescription("Piglets", "P")]
        Piglets = 4,
        /// <summary>
        /// Reproducteur
        /// </summary>
        [EnumValueDescription("Breeder", "B")]
        Breeder = 5,
        /// <summary>
        /// Tatouage
        /// </summary>
        [EnumValueDescription("Tattooing", "T")]
        Tattooing = 6,
        Covering = Event,
        Animal = Breeder,
        Breeding = Event,
        Piglet = Piglets,
        SowRemark = Breeder,
        TattooingRemark = Tattooing,
        TimSpan = Piglets,
        Sow = Breeder,
        Bred = Breeder,
        BreedingEvent_Farrowing_Piglets = Piglets,
        BreedingFarrowing = Event,
        Farrowing = Piglets,
        Reproduction = Event,
        SowCareerRemark = Breeder,
        SowFertilityAnalysis = Event,
        SowSheet = Event,
        Weaning = Event,
        /// <summary>Attribution (tatouage).</summary>
        Attributation = Tattooing,
        /// <summary>Evénement d'un animal de consommation.</summary>
        EdibleAnimalEvent = 7,
        /// <summary>Fiche de vie de lot.</summary>
        LotFicheVie = 8,
        /// <summary>Fiche de contrôles de lot.</summary>
        LotFicheControles = 9,
        /// <summary>Culture de parc.</summary>
        ParcCulture = 10,
        /// <summary>Aménagement de parc.</summary>
        ParcAmenagement = 11,
        /// <summary>Commandes alternatives : prestations.</summary>
        CmdAltServices = 12,
        /// <summary>Commandes alternatives : marchandises.</summary>
        CmdAltGoods = 13,
        AnimalGroup = Breeder,
        Breeder5 = Breeder,
        BreedingEvent = Event,
        BreedingEventPiglet = Piglets,
        BreedingGilt = Event,
        BreedingLogs = Event,
        BreedingSowProductionPiglet = Piglets,
        BreedingSows = Event,
        BreedingWeaning = Event,
        Career = Breeder,
        Careers = Event,
        CoveringRemark = Event,
        Coverings = Event,
        Currency = None,
        Entries = Event,
        EventSet = Piglets,
        Events = Event,
        Litters = Piglets,
        LogBreedingResult = Event,
        LogUltrasonography = Event,
        Output = Event,
        Performances = Breeder,
        Situation = Breeder,
        SituationNone = None,
        SowCovering = Event,
        SowsCycleBreeding = Event,
        WS = Event,
        WorkSheetBreedingFarrowing = Event,
        WorkSheetBreedingUltrasonography = Event,
        Herd = Farm,
        Livestock = Farm,
        Organization = 29,
        ExploitationCentral = 30,
        Mating = Covering,
        Logbook = Event,
        BreedingProduction = Breeding,
        Boar = Breeder,
        AnalysisSenderDelivery = 14,
        ClientAttributes = 15,
        Delivery = 16,
        DeliveryTattooing = 17,
        LogTattooingFarrowing = 18,
        LogTattooingList = 19,
        RemarkLine = 20,
        TattooingFarrowing = 21,
        TattooingReenumeration = 22,
        /// <summary>Return types (the return analysis filter's remarks).</summary>
        ReturnTypes = 31,
        /// <summary>Standard remarks (the fertility analysis filter's remarks).</summary>
        Standard = 32,
        /// <summary>Other remarks (the return analysis detail's columns).</summary>
        Other = 33,
        /// <summary>Fertility coverings (the fertility analysis detail's columns).</summary>
        FertilityCovering = 34,
        FarrowingRemark = Event,
        PigletMortalityRemark = Piglets,
        /// <summary>Farrowing and weaning remarks (told apart by their sub-concept), as the sow cards read them.</summary>
        ChildbirthOutcome = Event,
        /// <summary>Piglet remarks of a farrowing, as the sow cards read them.</summary>
        ChildbirthOutcomePigs = Piglets,
        BreedingStage = 23,
        Breeding_Ultrasonography = 24,
        Litter = 25,
        Pigs = 26,
        AnimalIndividual = Breeder,
        SowResult = 27,
        BodyCondition = 28,
        Body = 35,
    }
}
