namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// <para>Represents the state of breeding output which are taken into account
    /// for the reinitialization of the sow career.</para>
    /// </summary>
    [EnumDescription("Core.Breeding.Lookup")]
    public enum OutputState
    {
        /// <summary>
        /// Represents all outputs.
        /// </summary>
        [EnumValueDescription("All", "A")]
        All,

        /// <summary>
        /// Represents only the outputs of culling type.
        /// </summary>
        [EnumValueDescription("Culling", "C")]
        Culling,

        /// <summary>
        /// Represents only the outputs of non-culling type.
        /// </summary>
        [EnumValueDescription("NotCulling", "N")]
        NotCulling,
        NotJustOutputted = NotCulling,
        NotSinceSeveralMonths = Culling,

        /// <summary>
        /// No output state chosen (the breeder deletion's default filter).
        /// </summary>
        None = 3,

        /// <summary>
        /// Total output (the breeder deletion filter then proposes 24 months since output).
        /// </summary>
        Total = 4,

        /// <summary>
        /// Partial output (the breeder deletion filter's default).
        /// </summary>
        Partial = 5,

        /// <summary>
        /// Outputted: the months since output are kept with the filter's views.
        /// </summary>
        Sorted = 6,
    }
}
