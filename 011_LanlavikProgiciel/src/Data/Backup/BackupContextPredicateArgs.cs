using System;
using Lanlavik.Data.Backup;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Classe contenant les arguments pour charger le package de sauvegarde du referentiel avec ses applications autorisées.
    /// </summary>
    public class BackupContextPredicateArgs
    {
        /// <summary>
        /// Radical de l'application.
        /// </summary>
        public RadicalApplication RadicalApplication { get; set; }

        /// <summary>
        /// Version de l'application.
        /// </summary>
        public Version VersionApplication { get; set; }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public BackupContextPredicateArgs()
        {
            // None and a null version leave both criteria unset until the caller fills them in.
            RadicalApplication = RadicalApplication.None;
            VersionApplication = null;
        } //BackupContextPredicateArgs
    } //BackupContextPredicateArgs
}
