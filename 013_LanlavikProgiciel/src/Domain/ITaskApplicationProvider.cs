namespace Lanlavik.Progiciel.Domain
{
    using System;

    /// <summary>
    /// Fournisseur applicatif qui juge si une tâche peut s'exécuter sur la base d'un domaine.
    /// </summary>
    public interface ITaskApplicationProvider
    {
        /// <summary>
        /// Indique si la tâche est compatible avec la version de la base du domaine.
        /// </summary>
        bool IsTaskCompatibleWithBase(int domainId, Guid taskId, string versionBase);
    }
}
