namespace Lanlavik.Porc.Core.Common.Cockpits
{
    using Lanlavik.Data;

    /// <summary>
    /// Represents Last input kind.
    /// </summary>
    [EnumDescription("Core.Common.Cockpits.CockpitLastInputKind")]
    public enum CockpitLastInputKind
    {
        /// <summary>
        /// Entry breeder.
        /// </summary>
        [EnumValueDescription("Entry")]
        Entry = 0,

        /// <summary>
        /// Covering.
        /// </summary>
        [EnumValueDescription("Covering")]
        Covering = 1,

        /// <summary>
        /// Ultrasonography.
        /// </summary>
        [EnumValueDescription("Ultrasonography")]
        Ultrasonography = 2,

        /// <summary>
        /// Farrowing.
        /// </summary>
        [EnumValueDescription("Farrowing")]
        Farrowing = 3,

        /// <summary>
        /// Weaning.
        /// </summary>
        [EnumValueDescription("Weaning")]
        Weaning = 4,

        /// <summary>
        /// Mobile Sync.
        /// </summary>
        [EnumValueDescription("MobileSync")]
        MobileSync = 5,

        /// <summary>
        /// Output breeder.
        /// </summary>
        [EnumValueDescription("Output")]
        Output = 6,

        /// <summary>
        /// Breeder Health Treatment.
        /// </summary>
        [EnumValueDescription("BreederHealthTreatment")]
        BreederHealthTreatment = 7,

        /// <summary>
        /// Piglet Health Treatment.
        /// </summary>
        [EnumValueDescription("PigletHealthTreatment")]
        PigletHealthTreatment = 8,

        /// <summary>
        /// Tattooing for litters.
        /// </summary>
        [EnumValueDescription("Tattooing")]
        Tattooing = 9
    }
}
