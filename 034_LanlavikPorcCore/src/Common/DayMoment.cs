namespace Lanlavik.Porc.Core.Common
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Kind of database bound.
    /// </summary>
    [EnumDescription("Core.Common.DayMoment")]
    public enum DayMoment
    {
        /// <summary>
        /// No defined.
        /// </summary>
        [EnumValueDescription("Empty", " ", VisibleInLookup = false)]
        None,

        /// <summary>
        /// Morning.
        /// </summary>
        [EnumValueDescription("Morning", "M")]
        Morning,

        /// <summary>
        /// Noon.
        /// </summary>
        [EnumValueDescription("Noon", "N")]
        Noon,

        /// <summary>
        /// Evening.
        /// </summary>
        [EnumValueDescription("Evening", "E")]
        Evening        
    }
}
