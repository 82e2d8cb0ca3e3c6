namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    ///     Filter type.
    /// </summary>
    [EnumDescription("Core.Breeding.WorkSheets.WorkSheetFilterType.WorkSheetFilterType")]
    public enum WorkSheetFilterType
    {
        /// <summary>
        ///     Empty.
        /// </summary>
        [EnumValueDescription("Core.Breeding.WorkSheets.WorkSheetFilterType.Empty", "0")]
        Empty,

        /// <summary>
        ///     Batch.
        /// </summary>
        [EnumValueDescription("Core.Breeding.WorkSheets.WorkSheetFilterType.Batch", "1")]
        Batch,

        /// <summary>
        ///     Week.
        /// </summary>
        [EnumValueDescription("Core.Breeding.WorkSheets.WorkSheetFilterType.Week", "2")]
        Week,

        /// <summary>
        ///     Period.
        /// </summary>
        [EnumValueDescription("Core.Breeding.WorkSheets.WorkSheetFilterType.Period", "3")]
        Period
    }
}
