/*
 * Lists the kinds of repository as integer values. Breed to HealthReason (0 to 8) carry an
 * EnumValueDescription with codes A to I; every later member either aliases an earlier value or
 * takes a new number from 9 to 21 with no attribute. Aliases compare equal to their target, so
 * equality and switch statements see only the integer.
 */
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    /// <summary>
    /// Référentiels pouvant être partagées entre les élevages.
    /// </summary>
    [EnumDescription("Core.Common.Repositories.RepositoryKind")]
    public enum RepositoryKind
    {
        /// <summary>
        /// Race
        /// </summary>
        [EnumValueDescription("Breed", "A")]
        Breed = 0,
        /// <summary>
        /// TypeSaillie
        /// </summary>
        [EnumValueDescription("CoveringType", "B")]
        CoveringType = 1,
        /// <summary>
        /// CauseRéforme
        /// </summary>
        [EnumValueDescription("CullingCause", "C")]
        CullingCause = 2,
        /// <summary>
        /// Tiers
        /// </summary>
        [EnumValueDescription("Third", "D")]
        Third = 3,
        /// <summary>
        /// Remarque aux événements
        /// </summary>
        [EnumValueDescription("Remark", "E")]
        Remark = 4,
        /// <summary>
        /// Mortalités d'élevage
        /// </summary>
        [EnumValueDescription("PigletMortality", "F")]
        PigletMortality = 5,
        /// <summary>
        /// Export
        /// </summary>
        [EnumValueDescription("ExportData", "G")]
        ExportData = 6,
        /// <summary>
        /// VeterinaryProduct
        /// </summary>
        [EnumValueDescription("VeterinaryProduct", "H")]
        VeterinaryProduct = 7,
        /// <summary>
        /// HealthReason
        /// </summary>
        [EnumValueDescription("HealthReason", "I")]
        HealthReason = 8,
        /// <summary>
        /// The Loaded names equal their base kinds, so RemarkLoaded == Remark (4) is true.
        /// </summary>
        BreedLoaded = Breed,
        CoveringTypeLoaded = CoveringType,
        CullingCauseLoaded = CullingCause,
        RemarkLoaded = Remark,
        PigletMortalityLoaded = PigletMortality,
        VeterinaryProductLoaded = VeterinaryProduct,
        HealthReasonLoaded = HealthReason,
        /// <summary>
        /// Band (9) and Room (10) follow HealthReason (8).
        /// </summary>
        Band = 9,
        BreedingBreedEditor = Breed,
        BreedingEntryDevice = Third,
        BreedingParentBreederSexeEditor = Third,
        CausesDeReforme = CullingCause,
        CoveringTypes = CoveringType,
        /// <summary>
        /// DEFAULT, like UNKNOWN, Normal and Element, equals Breed (0), which is also the value of
        /// an unset RepositoryKind field, so a field never set reads as Breed.
        /// </summary>
        DEFAULT = Breed,
        Pedigree = Third,
        Room = 10,
        Source = Third,
        /// <summary>Médicaments.</summary>
        MedicinalProducts = VeterinaryProduct,
        /// <summary>Mortalité des porcelets.</summary>
        PigletsMortality = PigletMortality,
        /// <summary>Remarques.</summary>
        Remarks = Remark,
        /// <summary>Races de l'éditeur tiers.</summary>
        ThirdRacesEditor = Breed,
        /// <summary>
        /// Each name here maps to an earlier kind; for example, FarmStatus and ExpandedDates both
        /// resolve to Remark (4).
        /// </summary>
        CoveringReason = CoveringType,
        DestinationType = CoveringType,
        ExpandedDates = Remark,
        FarmStatus = Remark,
        ForCulling = CullingCause,
        General = CoveringType,
        ICpig = Breed,
        LinkCullingCause = CullingCause,
        Normal = Breed,
        Paritye = PigletMortality,
        PigParameters = Breed,
        Piglet = PigletMortality,
        PigletMortalities = PigletMortality,
        ReferentialOfRemark = Remark,
        UNKNOWN = Breed,
        Labor = Third,
        /// <summary>
        /// Export equals ExportData (6).
        /// </summary>
        Export = ExportData,
        Breeding = Breed,
        Health = HealthReason,
        /// <summary>
        /// Animal to Vignotage take 11 to 21, each once, so every integer from 0 to 21 has exactly
        /// one declaring member and a new distinct kind would take 22.
        /// </summary>
        Animal = 11,
        CommonRepository = 12,
        CrossBreed = 13,
        Doc = 14,
        GeneticCategoryActivityCriteria = 15,
        Input = 16,
        POrc = 17,
        Repository = 18,
        Tatooing = 19,
        Tests = 20,
        Vignotage = 21,
        /// <summary>
        /// Element, Action and Reform resolve to 0, 1 and 2.
        /// </summary>
        Element = Breed,
        Action = CoveringType,
        Reform = CullingCause,
    }
}
