namespace Lanlavik.Porc.Core.Common.Localizations
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Kind of stage.
    /// </summary>
    public enum StageType
    {
        /// <summary>
        /// None.
        /// </summary>
        [EnumValueDescription("", "0")]
        None,

        /// <summary>
        /// Breeder.
        /// </summary>
        [EnumValueDescription("", "A")]
        Breeder,

        /// <summary>
        /// PostWeaning.
        /// </summary>
        [EnumValueDescription("", "B")]
        PostWeaning,

        /// <summary>
        /// Fattening.
        /// </summary>
        [EnumValueDescription("", "C")]
        Fattening,
        /// <summary>Reproducteurs.</summary>
        Breeding = Breeder,
        Type1 = Breeder,
    }
}
