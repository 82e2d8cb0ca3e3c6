namespace Lanlavik.Backup
{
    /// <summary>
    /// Information de la localisation de sauvegarde.
    /// </summary>
    public enum BackupLocationNotFixedDriveState
    {
        /// <summary>
        /// Pas de support, placer un support.
        /// </summary>
        NoSupport,

        /// <summary>
        /// support illisibles.
        /// </summary>
        Unreadable,

        /// <summary>
        /// support fermé.
        /// </summary>
        ClosedSupport,

        /// <summary>
        /// Support Cd Recevable.
        /// </summary>
        CompletRewritableSupport
    }
}
