using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Arguments d'une demande de restauration de sauvegarde.
    /// </summary>
    public class RestoreArgs
    {
    }
}
