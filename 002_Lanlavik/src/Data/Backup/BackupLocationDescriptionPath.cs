using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Description d'un emplacement de sauvegarde de type chemin de répertoire.
    /// </summary>
    public class BackupLocationDescriptionPath
    {
    }
}
