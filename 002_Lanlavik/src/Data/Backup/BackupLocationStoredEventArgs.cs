using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Données de l'évènement levé une fois la sauvegarde stockée à son emplacement.
    /// </summary>
    public class BackupLocationStoredEventArgs
    {
    }
}
