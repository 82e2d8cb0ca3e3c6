namespace Lanlavik.Porc.Core.Common.ExportDatas
{
    /// <summary>
    /// Kind of target for a data export.
    /// </summary>
    public enum ExportDataTargetKind
    {
        /// <summary>
        /// Res file.
        /// </summary>
        File = 0,

        /// <summary>
        /// Res email.
        /// </summary>
        Email = 1,

        /// <summary>
        /// Res FTP.
        /// </summary>
        FTP = 2
    }
}
