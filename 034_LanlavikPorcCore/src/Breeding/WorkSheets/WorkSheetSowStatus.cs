namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    using Lanlavik.Data;

    /// <summary>
    ///     Etat des truies pour la fiche du jour.
    /// </summary>
    [EnumDescription("Core.Breeding.WorkSheets.WorkSheetSowStatus.NoCycleGilts")]
    public enum WorkSheetSowStatus
    {
        /// <summary>
        ///     Vide ou aucun.
        /// </summary>
        [EnumValueDescription("Core.Breeding.WorkSheets.WorkSheetSowStatus.Empty", "0")]
        Empty = 0,

        /// <summary>
        ///     Truie.
        /// </summary>
        [EnumValueDescription("Core.Breeding.WorkSheets.WorkSheetSowStatus.Sows", "1")]
        Sows = 1,

        /// <summary>
        ///     Primipare Cycloée.
        /// </summary>
        [EnumValueDescription("Core.Breeding.WorkSheets.WorkSheetSowStatus.CycleGilts", "2")]
        CycleGilts = 2,

        /// <summary>
        ///     Primipare Non Cycloée.
        /// </summary>
        [EnumValueDescription("Core.Breeding.WorkSheets.WorkSheetSowStatus.NoCycleGilts", "3")]
        NoCycleGilts = 3
    }
}
