using System;

namespace Lanlavik.Progiciel.Configuration
{
    /// <summary>
    /// Types d'actions lancables
    /// </summary>
    public enum CommandLineActionType
    {
        /// <summary>
        /// Génération d'une sauvegarde
        /// </summary>
        GenerateBackup,
        /// <summary>
        /// Restauration d'une sauvegarde
        /// </summary>
        RestoreBackup,
        /// <summary>
        /// Initialisation d'un domaine
        /// </summary>
        InitializeDomain,
        /// <summary>
        /// Authentification d'un utilisateur
        /// </summary>
        Authenticate,
        /// <summary>
        /// Action de démarrage d'une tâche de fond
        /// </summary>
        StartupTask,
        /// <summary>
        /// Vérifie que l'installation du Progiciel est à jour
        /// </summary>
        Diagnostics,
        /// <summary>
        /// Met à jour le Progiciel
        /// </summary>
        Patch,
        /// <summary>
        /// Modifie un paramètre du Progiciel
        /// </summary>
        ParamUpdate,
        /// <summary>Opens every form of the application in turn (diagnostics).</summary>
        UIFormProxy
    }
}
