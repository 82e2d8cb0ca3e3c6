using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Liste d'emplacements de sauvegarde.
    /// </summary>
    public class BackupLocationCollection
    {
    }
}
