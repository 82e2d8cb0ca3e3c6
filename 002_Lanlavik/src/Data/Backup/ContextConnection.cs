using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Connexion (instance et base) sur laquelle porte un processus de sauvegarde ou de restauration.
    /// </summary>
    public class ContextConnection
    {
    }
}
