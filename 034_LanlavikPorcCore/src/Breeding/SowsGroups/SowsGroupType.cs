namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Enumeration of sow group type.
    /// </summary>
    [EnumDescription("Core.Breeding.SowGroupType")]
    public enum SowsGroupType
    {
        /// <summary>
        /// Sow group is static.
        /// </summary>
        [EnumValueDescription("Static", "S")]
        Static,

        /// <summary>
        /// Sow group is dynamic.
        /// </summary>
        [EnumValueDescription("Dynamic", "D")]
        Dynamic,
        Normal = Static,
        Manual = Static,
    }
}
