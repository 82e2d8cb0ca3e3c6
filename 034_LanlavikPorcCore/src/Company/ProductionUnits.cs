namespace Lanlavik.Porc.Core.Company
{
    using System;
    using Lanlavik.Data;

    /// <summary>Les activités possibles sur les bâtiments.</summary>
    [EnumDescription("Core.Company.ProductionUnitActivity")]
    [Flags]
    public enum ProductionUnitActivity
    {
        /// <summary>Aucun.</summary>
        [EnumValueDescription("None", VisibleInLookup = false)]
        None = 0,

        /// <summary>Naisseur.</summary>
        [EnumValueDescription("FarrowToFeederUnit")]
        FarrowToFeederUnit = 1,

        /// <summary>Engraisseur.</summary>
        [EnumValueDescription("FatteningUnit")]
        FatteningUnit = 2,

        /// <summary>Post-sevrage.</summary>
        [EnumValueDescription("PostWeaningUnit")]
        PostWeaningUnit = 4,
        Breeding = FarrowToFeederUnit,
        BreedingPigProduction = FarrowToFeederUnit,
        /// <summary>Non définie.</summary>
        Undefined = None,
        /// <summary>Naisseur.</summary>
        Breeder = FarrowToFeederUnit,
        /// <summary>Engraisseur.</summary>
        Finisher = FatteningUnit,
        /// <summary>Sélection / multiplication.</summary>
        SeedStock = 8,
        /// <summary>Centre d'insémination.</summary>
        Semination = 16,
        /// <summary>Production.</summary>
        Production = 32,
        /// <summary>Quai d'embarquement.</summary>
        Landing = 64,
        /// <summary>Unité avec des animaux.</summary>
        Animals = 128,
        BreedingActivity = FarrowToFeederUnit,
        Gestation = FarrowToFeederUnit,
        Livestock = Animals,
        SowsFeeding = FarrowToFeederUnit,
        // The return analysis' comment: the breeding ("allaitement") units.
        BreedingFarrowing = FarrowToFeederUnit,
        Growing = 256,
    }

    /// <summary>
    /// Type des parties d'une unité de production.
    /// </summary>
    [Flags]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None signifie rien. Hors on retourne forcément quelque chose. D'où le Default.")]
    public enum ProductionUnitPart
    {
        /// <summary>Partie par défaut.</summary>
        Default = 0,

        /// <summary>Partie contenant l'adresse.</summary>
        Address = 1 << 0,

        /// <summary>Toutes les parties.</summary>
        All = Address,
        DataObject = Default,
        NULL = Default,
        Name = Default,
        NoVirtualProperty = Default,
        SectorAI = Default,
        /// <summary>Aucune partie.</summary>
        None = Default,
        /// <summary>Activités de l'unité.</summary>
        Activities = 1 << 1,
        /// <summary>Exploitation de l'unité.</summary>
        Farm = 1 << 2,
        /// <summary>Identification de l'unité.</summary>
        Identity = 1 << 3,
        /// <summary>Tétines de l'unité.</summary>
        Teat = 1 << 4,
        /// <summary>Description de l'unité (nom, numéro de site), chargée par défaut.</summary>
        Description = Default,
    }

    /// <summary>
    /// Spécialisations.
    /// </summary>
    [EnumDescription("Core.Company.ProductionUnitSpecialization")]
    public enum ProductionUnitSpecialization
    {
        /// <summary>Conventionelle</summary>
        [EnumValueDescription("Conventional", 1)]
        Conventional = 0,

        /// <summary>Bio</summary>
        [EnumValueDescription("Breeder", 2)]
        Breeder = 1,

        /// <summary>Bête Noire</summary>
        [EnumValueDescription("AnimalsBreeder", 3)]
        AnimalsBreeder = 2,

        /// <summary>Autres animaux</summary>
        [EnumValueDescription("Other", 0)]
        Other = 3,
        PigBreeding = Breeder,
        BOVIN = 4,
        /// <summary>Post-sevrage.</summary>
        Wean = 5,
        /// <summary>Post-sevrage engraissement.</summary>
        WeanToFinish = 6,
    }

    /// <summary>
    /// Types de bâtiments.
    /// </summary>
    [EnumDescription("Core.Company.ProductionUnitType")]
    public enum ProductionUnitType
    {
        /// <summary>Aucun.</summary>
        [EnumValueDescription("None", 0, VisibleInLookup = false)]
        None = 0,

        /// <summary>Propriété</summary>
        [EnumValueDescription("Property", 1)]
        Property = 1,

        /// <summary>Externe.</summary>
        [EnumValueDescription("External", 2)]
        External = 2,
    }
}
