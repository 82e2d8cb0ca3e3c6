namespace Lanlavik.Porc.Core.Common
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Kind of database bound.
    /// </summary>
    [EnumDescription("Core.Common.CompareOperator")]
    public enum CompareOperator
    {
        /// <summary>
        /// None.
        /// </summary>
        [EnumValueDescription("None", 0, VisibleInLookup = false)]
        None,

        /// <summary>
        /// Different.
        /// </summary>
        [EnumValueDescription("Different", 1)]
        Different,

        /// <summary>
        /// Equal.
        /// </summary>
        [EnumValueDescription("Equal", 2)]
        Equal,

        /// <summary>
        /// LowerOrEqual.
        /// </summary>
        [EnumValueDescription("LowerOrEqual", 3)]
        LowerOrEqual,

        /// <summary>
        /// Lower.
        /// </summary>
        [EnumValueDescription("Lower", 4)]
        Lower,

        /// <summary>
        /// HigherOrEqual.
        /// </summary>
        [EnumValueDescription("HigherOrEqual", 5)]
        HigherOrEqual,

        /// <summary>
        /// Higher.
        /// </summary>
        [EnumValueDescription("Higher", 6)]
        Higher,

        /// <summary>
        /// Between.
        /// </summary>
        [EnumValueDescription("Between", 7)]
        Between,

        /// <summary>
        /// StartsWith.
        /// </summary>
        [EnumValueDescription("StartsWith", 8)]
        StartsWith,

        /// <summary>
        /// Contains.
        /// </summary>
        [EnumValueDescription("Contains", 9)]
        Contains,
        NotEqual = Different,
        Superior = Higher,
        SuperiorOrEqual = HigherOrEqual,
        Inferior = Lower,
        InferiorOrEqual = LowerOrEqual,
        GreaterThan = Higher,
        GreaterThanEqual = HigherOrEqual,
        LessThan = Lower,
        LessThanEqual = LowerOrEqual,
        Greater = Higher,
        GreaterOrEqual = HigherOrEqual,
        Smaller = Lower,
        SmallerOrEqual = LowerOrEqual,
        EqualBetweenTwoValues = Between,
        Eq = Equal,
        GreaterThanOrEqual = HigherOrEqual,
        GreaterThanOrEqualTo = HigherOrEqual,
        LesserThan = Lower,
        LesserThanOrEqualTo = LowerOrEqual,
        LessThanOrEqualTo = LowerOrEqual,
        between = Between,
        different = Different,
        equal = Equal,
        equalOrInferior = LowerOrEqual,
        equalOrSuperior = HigherOrEqual,
        inferior = Lower,
        superior = Higher,
        /// <summary>Egal à.</summary>
        EqualTo = Equal,
        /// <summary>Supérieur à.</summary>
        GreatherThan = Higher,
        /// <summary>Supérieur ou égal à.</summary>
        GreatherThanOrEqual = HigherOrEqual,
        /// <summary>Inférieur ou égal à.</summary>
        LessThanOrEqual = LowerOrEqual,
        /// <summary>Compris entre.</summary>
        IsBetween = Between,
        /// <summary>Dans la liste.</summary>
        In = 10,
        GreaterOrEqualThan = HigherOrEqual,
        GreaterThanEqualTo = HigherOrEqual,
        LessThanEqualTo = LowerOrEqual,
        LowerOrEqualThan = LowerOrEqual,
        LowerThan = Lower,
        NotEqualTo = Different,
        // Sows-group filter operators: the DAL keeps the group's sows for Equal, leaves them out otherwise.
        Include = Equal,
        Except = Different,
        ExceptIntersection = 11,
        Intersection = 12,
        OrderBy = 13,
        DifferentFrom = Different,
        SuperiorOfEqual = HigherOrEqual,
        InferiorOfEqual = LowerOrEqual,
        Less = Lower,
        LessOrEqual = LowerOrEqual,
    }
}
