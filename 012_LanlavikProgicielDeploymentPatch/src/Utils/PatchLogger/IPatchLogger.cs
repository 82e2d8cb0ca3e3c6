using Lanlavik.Progiciel.Deployment.Patch.Installer;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger
{
    /// <summary>
    /// Écrit le rapport d'un patch dans le dossier de log de chaque application.
    /// </summary>
    internal interface IPatchLogger
    {
        /// <summary>
        /// Écrit les lignes ajoutées au gestionnaire depuis le dernier appel.
        /// </summary>
        void Log(PatchErrorManager errorManager);

        /// <summary>
        /// Nom du fichier de log.
        /// </summary>
        string FileName { get; }
    }
}
