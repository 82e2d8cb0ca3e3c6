/*
 * Lists the sub-categories of event remarks as integer values. Members 0 to 11 carry an
 * EnumValueDescription with a display key and a one-character code, and AdoptiveWeaning (12)
 * carries none. Most later members are second names for a value already declared, and the rest
 * take new numbers 13 to 49, each used once. Because several names share one integer, comparisons,
 * casts and switch statements cannot tell them apart: a switch cannot hold two case labels whose
 * names share a value. The same codes sit on different integers in RemarkConceptSubConceptKind,
 * where Sow is 1 rather than 9, so a cast between the two enums changes meaning.
 */
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Sous-catégories des remarques aux événements
    /// </summary>
    [EnumDescription("Core.Common.Remarks.RemarkSubConceptKind")]
    public enum RemarkSubConceptKind
    {
        /// <summary>
        /// Aucun
        /// </summary>
        [EnumValueDescription("None", "0")]
        None = 0,
        /// <summary>
        /// Entrée
        /// </summary>
        [EnumValueDescription("Entry", "C")]
        Entry = 1,
        /// <summary>
        /// Saillie
        /// </summary>
        [EnumValueDescription("Covering", "S")]
        Covering = 2,
        /// <summary>
        /// Echographie
        /// </summary>
        [EnumValueDescription("Ultrason", "E")]
        Ultrason = 3,
        /// <summary>
        /// Avortement
        /// </summary>
        [EnumValueDescription("Abortion", "G")]
        Abortion = 4,
        /// <summary>
        /// Mise bas
        /// </summary>
        [EnumValueDescription("Forrowing", "K")]
        Farrowing = 5,
        /// <summary>
        /// Sevrage
        /// </summary>
        [EnumValueDescription("Weaning", "M")]
        Weaning = 6,
        /// <summary>
        /// Réforme
        /// </summary>
        [EnumValueDescription("Culling", "W")]
        Culling = 7,
        /// <summary>
        /// Chaleur
        /// </summary>
        [EnumValueDescription("Heat", "Q")]
        Heat = 8,
        /// <summary>
        /// Truie
        /// </summary>
        [EnumValueDescription("Sow", "1")]
        Sow = 9,
        /// <summary>
        /// Verrat
        /// </summary>
        [EnumValueDescription("Boar", "2")]
        Boar = 10,
        /// <summary>
        /// Truies et verrats confondues.
        /// </summary>
        [EnumValueDescription("SowOrBoar", "3")]
        SowOrBoar = 11,
        /// <summary>
        /// Sevrage adoptif
        /// </summary>
        AdoptiveWeaning = 12,
        /// <summary>
        /// Each name set equal to another member is only a second name for that integer. For
        /// example, Female, Normal, Stock and Breeder all equal Sow (9). Enum.ToString on 9 may
        /// return any of these names, so stored or compared text should go by the value or by the
        /// parsed enum.
        /// </summary>
        Female = Sow,
        Common = None,
        PigletFarrowing = Farrowing,
        FarrowingNonProductive = Abortion,
        Piglet = Weaning,
        AboutBreedingFarrowing = Farrowing,
        ArtificialInsemination = Covering,
        Breeder = Sow,
        BreedingEvent = Weaning,
        Ebeauche = Farrowing,
        Fifth = Farrowing,
        First = Entry,
        General = None,
        LitterSize = Farrowing,
        LogPreFarrowing = Farrowing,
        NoSubConcept = None,
        Normal = Sow,
        Output = Culling,
        Owner = Covering,
        /// <summary>
        /// Parity, ProductionCode3 and SowAge take new values 47, 48 and 49, the highest in the
        /// enum, even though they sit among aliases; none has a description attribute.
        /// </summary>
        Parity = 47,
        ProductionCode3 = 48,
        Second = Covering,
        Sixth = Weaning,
        SowAge = 49,
        SowFertilityAnalysisDetail = Covering,
        SowSheetOutput = Culling,
        Weanings = Weaning,
        /// <summary>Livraison (mâle ou femelle).</summary>
        Delivery = SowOrBoar,
        /// <summary>Livraison d'un mâle.</summary>
        DeliveryMale = Boar,
        /// <summary>Livraison d'une femelle.</summary>
        DeliveryFemale = Sow,
        /// <summary>Tatouage (mâle ou femelle).</summary>
        TattooingLiterature = SowOrBoar,
        /// <summary>Tatouage d'un mâle.</summary>
        TattooingLiteratureMale = Boar,
        /// <summary>Tatouage d'une femelle.</summary>
        TattooingLiteratureFemale = Sow,
        /// <summary>Saillie (truie).</summary>
        Service = Sow,
        /// <summary>Qualification (verrat).</summary>
        Qualification = Boar,
        /// <summary>Saillie et qualification.</summary>
        ServiceBoth = SowOrBoar,
        AnimalGroup = Sow,
        BreederBreedingGilt5 = Sow,
        BreedingSowsFarrowing = Farrowing,
        BreedingSowsWeaning = Weaning,
        CareerBreedings = Covering,
        CareerFarrowings = Farrowing,
        Coverings = Covering,
        ExitedAnimal = Culling,
        GiltEntryInformations = Entry,
        GoodHeat = Covering,
        Input = Entry,
        LifeHistoryPoRemarks = Farrowing,
        Litter = Farrowing,
        /// <summary>
        /// Litters equals None (0), while Litter equals Farrowing (5), so these two close names
        /// give different values.
        /// </summary>
        Litters = None,
        LogBreedingEntry = Entry,
        LogBreedingPregnancyDiagnosis = Ultrason,
        LogBreedingResultCovering = Covering,
        Managerial = Covering,
        OtherBreedingEvent = Weaning,
        Outputs = Culling,
        PregnancyRemark = Farrowing,
        Remark = Covering,
        SowSheetBreedingFarrowing = Farrowing,
        SowSheetWeaning = Weaning,
        SowsCycleBreedingCovering = Covering,
        SowsCycleBreedingFarrowing = Farrowing,
        Stock = Sow,
        Undefined = None,
        WorkSheetBreedingFarrowingCovering = Covering,
        WorkSheetBreedingFarrowingFarrowing = Farrowing,
        WorkSheetBreedingWeaning = Weaning,
        Male = Boar,
        BoarOnly = Boar,
        SowOnly = Sow,
        SowAndBoar = SowOrBoar,
        SowBoar = SowOrBoar,
        BreederBoar = Boar,
        /// <summary>
        /// Aliases can chain: BreederBreeder points to Breeder, which points to Sow, so it is 9 as
        /// well.
        /// </summary>
        BreederBreeder = Breeder,
        BreederBreederAndBoar = SowOrBoar,
        NotApplicable = None,
        /// <summary>
        /// This run takes 13 to 30, each once, starting right after AdoptiveWeaning (12).
        /// </summary>
        Allotment = 13,
        AnimalLogTattooing = 14,
        BreedingCentral = 15,
        DeliveryTatooing = 16,
        DeliveryTattooing = 17,
        FemaleTattooing = 18,
        LogTattooingFarrowingLogWeaning = 19,
        LogTattooingFarrowingLogWhenFarrowing = 20,
        LogTattooingListFree = 21,
        MaleTattooing = 22,
        SemenStorase = 23,
        Tattooing = 24,
        TattooingDelivery = 25,
        TattooingDeliveryFemale = 26,
        TattooingDeliveryMale = 27,
        TattooingFarrowingFarrowing = 28,
        TattooingFarrowingWeaning = 29,
        TattooingMale = 30,
        /// <summary>Interventions on the sow (the return analysis filter's remarks).</summary>
        SowIntervention = 39,
        /// <summary>Customer remarks (the fertility analysis filter's remarks).</summary>
        Customer = 40,
        /// <summary>Discipline remarks (the return analysis detail's columns).</summary>
        Discipline = 41,
        /// <summary>
        /// Default equals None (0), which is also the value of an unset RemarkSubConceptKind field.
        /// </summary>
        Default = None,
        /// <summary>
        /// These take 31 to 38, filling the gap between TattooingMale (30) and SowIntervention
        /// (39).
        /// </summary>
        BreederOutput = 31,
        BreedingCovering = 32,
        BreedingFarrowing = 33,
        Breeding_Ultrasonography_Ultrasonography = 34,
        Event = 35,
        EventsCollection = 36,
        InputGrid = 37,
        Ultrasonography = 38,
        Reproducer = Breeder,
        Animal_Sow = Sow,
        /// <summary>
        /// These take 42 to 46, after Discipline (41); with Parity to SowAge (47 to 49), every
        /// integer from 0 to 49 is declared exactly once, so a new distinct member would take 50.
        /// </summary>
        Expert = 42,
        Birth = 43,
        Insemination = 44,
        Dispatch = 45,
        Deceased = 46,
    }
}
