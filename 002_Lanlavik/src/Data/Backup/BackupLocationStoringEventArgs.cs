using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Données de l'évènement levé avant le stockage de la sauvegarde à son emplacement.
    /// </summary>
    public class BackupLocationStoringEventArgs
    {
    }
}
