using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Emplacement de stockage des sauvegardes (serveur, web, temporaire).
    /// </summary>
    public class BackupLocation
    {
    }
}
