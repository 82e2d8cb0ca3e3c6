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
        /// <summary>Délai du cycle (choix du lookup des délais).</summary>
        Cycle = 5,
        /// <summary>Délai de gestation (choix du lookup des délais).</summary>
        Gestation = 6,
        /// <summary>Autres délais.</summary>
        Unknow = 7,
        /// <summary>Délai de détection (filtre par défaut des délais de saisie).</summary>
        Detection = 8,
        // The sow input delay footer counts all three herds for Entry, the to-cover herd for Both,
        // the to-farrow herd for FarrowingDelay and the to-wean herd for WeaningDelay.
        Entry = All,
        Both = Covering,
        FarrowingDelay = Farrowing,
        WeaningDelay = Weaning,
        Breeding = 9,
        CoveringInputDelay = 10,
    }
}
