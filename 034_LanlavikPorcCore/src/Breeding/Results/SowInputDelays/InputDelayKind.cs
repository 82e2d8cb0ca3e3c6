namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Kind of production delay database bound.
    /// </summary>
    [EnumDescription("Core.Breeding.Results.SowInputDelays.InputDelayKind")]
    public enum InputDelayKind
    {
        /// <summary>
        /// All.
        /// </summary>
        [EnumValueDescription("All")]
        All,

        /// <summary>
        /// Covering.
        /// </summary>
        [EnumValueDescription("Covering")]
        Covering,

        /// <summary>
        /// Farrowing.
        /// </summary>
        [EnumValueDescription("Farrowing")]
        Farrowing,

        /// <summary>
        /// Weaning.
        /// </summary>
        [EnumValueDescription("Weaning")]
        Weaning,
        OnlySowToCover = Covering,
        SowWithIA = Farrowing,
        SowFarrowed = Weaning,
        /// <summary>
        /// Age à date (filtre par défaut).
        /// </summary>
        AgeOnDate = 4,
        Breeding = 5,
        CoveringInputDelay = 6,
    }
}
