namespace Lanlavik.Porc.Core.Genetic.Lists
{
    using Lanlavik.Data;

    /// <summary>
    /// Mode de mise à la reproduction en saillie.
    /// </summary>
    [EnumDescription("Core.Genetic.Lists.CoveringCondition")]
    public enum CoveringCondition
    {
        /// <summary>
        /// Un seul verrat.
        /// </summary>
        [EnumValueDescription("OneBoar", "O")]
        OneBoar,

        /// <summary>
        /// Plusieurs verrats.
        /// </summary>
        [EnumValueDescription("Boars", "S")]
        Boars,

        /// <summary>
        /// Remontée d'une race.
        /// </summary>
        [EnumValueDescription("Breed", "B")]
        Breed,
        Single = OneBoar,
        Multiple = Boars,
        Individual = OneBoar,
        Group = Breed,
        Mixed = OneBoar,
        Choice = Boars,
        /// <summary>Condition par défaut d'un nouveau croisement.</summary>
        BifeedingOrLactation = 3,
    }

    /// <summary>
    /// Mode de tatouage.
    /// </summary>
    [EnumDescription("Core.Genetic.Lists.TattooingKind")]
    public enum TattooingKind
    {
        /// <summary>
        /// Libre.
        /// </summary>
        [EnumValueDescription("Free", "F")]
        Free,

        /// <summary>
        /// Semi Automatique.
        /// </summary>
        [EnumValueDescription("SemiAutomatic", "S")]
        SemiAutomatic,

        /// <summary>
        /// Automatique.
        /// </summary>
        [EnumValueDescription("Automatic", "A")]
        Automatic,
        FemailTattooing = Automatic,
        Chronological = Automatic,
        AutoNumbering = Automatic,
        Manual = Free,
        /// <summary>
        /// Pas de tatouage
        /// </summary>
        [EnumValueDescription("None", "N", VisibleInLookup = false)]
        None = 3,
        Semiautomatic = SemiAutomatic,
        Input = Free,
        Own = Free,
        Unknown = None,
        Incrementation = Automatic,
        Sequence = Automatic,
        Numeric = Automatic,
        Unsequenced = Free,
        YearIncrement = 4,
        ContentThenRange = 5,
    }

    /// <summary>
    /// Ordre de tatouage.
    /// </summary>
    [EnumDescription("Core.Genetic.Lists.TattooingOrder")]
    public enum TattooingOrder
    {
        /// <summary>
        /// Mâle Femelle.
        /// </summary>

        [EnumValueDescription("MaleFemale", "M")]
        MaleFemale,

        /// <summary>
        /// Femelle Mâle.
        /// </summary>
        [EnumValueDescription("FemaleMale", "F")]
        FemaleMale,
        /// <summary>
        /// Alternance des sexes (cycle).
        /// </summary>
        [EnumValueDescription("Cycle", "C")]
        Cycle = 2,
        Alternate = Cycle,
        FemalesThenMales = FemaleMale,
        MalesThenFemales = MaleFemale,
    }
}
