using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Données de l'évènement levé quand un emplacement de sauvegarde est en erreur.
    /// </summary>
    public class BackupLocationErrorEventArgs
    {
    }
}
