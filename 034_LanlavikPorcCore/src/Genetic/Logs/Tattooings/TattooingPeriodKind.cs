namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    using Lanlavik.Data;

    /// <summary>
    /// Type de périoded de tatouage.
    /// </summary>
    [EnumDescription("Core.Genetic.Logs.Tattooings.TattooingPeriodKind")]
    public enum TattooingPeriodKind
    {
        /// <summary>
        /// Mise bas.
        /// </summary>
        [EnumValueDescription("Farrowing", "F")]
        Farrowing,

        /// <summary>
        /// Sevrage.
        /// </summary>
        [EnumValueDescription("Weaning", "W")]
        Weaning,

        /// <summary>
        /// Livraison.
        /// </summary>
        [EnumValueDescription("Delivery", "D")]
        Delivery,

        /// <summary>
        /// Sortie de tatou.
        /// </summary>
        [EnumValueDescription("TattooingIssued", "I", VisibleInLookup = false)]
        TattooingIssued,
        /// <summary>Date d'événement (mise-bas).</summary>
        EventDate = Farrowing,
        /// <summary>Date de naissance.</summary>
        BirthDate = TattooingIssued,
        /// <summary>Naissance.</summary>
        Birth = TattooingIssued,
        /// <summary>Date d'insémination.</summary>
        MatingDate = 4,
        /// <summary>Cycle.</summary>
        Cycle = 5,
        Fostering = 6,
        LastDays = 7,
    }
}
