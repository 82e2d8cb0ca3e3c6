namespace Lanlavik.Porc.Core.Common
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Kind of database bound.
    /// </summary>
    [EnumDescription("Core.Common.ConditionFilterMode")]
    public enum ConditionFilterMode
    {        
        /// <summary>
        /// ConditionAnd.
        /// </summary>
        [EnumValueDescription("ConditionAnd", "A")]
        ConditionAnd ,

        /// <summary>
        /// ConditionOr.
        /// </summary>
        [EnumValueDescription("ConditionOr", "O")]
        ConditionOr 
    }
}
