namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Type d'emplacement de sauvegarde.
    /// </summary>
    public enum BackupLocationKind
    {
    }
}
