namespace Lanlavik.Backup
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Data.Backup;
    using Lanlavik.Data.Package;
    using Lanlavik.Data.Process;

    /// <summary>
    /// Fournisseur de données pour le service des sauvegardes/restaurations.
    /// </summary>
    public interface IBackupDataProviderBase
    {
        /// <summary>
        /// Filter de package.
        /// </summary>
        PackageFilter PackageFilter { get; set; }

        /// <summary>
        /// Evénement déclenché lors d'une séquence de restauration ou de sauvegarde et que la localisation ne peut pas fonctionner
        /// </summary>
        EventHandler<BackupLocationEventArgs> UseLessLocation { get; set; }

        /// <summary>
        /// Indique qu'il ne faut utiliser que des données locales et ne pas requêter le serveur
        /// </summary>
        bool UseLocalData { get; }

        /// <summary>
        /// Méthode permettant d'annuler un process sur le serveur(sauvegarde ou restauration)
        /// </summary>
        /// <param name="idProcess">Le code du process à annuler</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        void CancelProcess(Guid idProcess, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de lancer la génération d'un package de sauvegarde
        /// </summary>
        /// <param name="genArgs">Les informations de la génération du package de sauvegarde</param>
        /// <param name="processMonitor">Le monitor permettant d'obtenir le retour des traitements</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        void Generate(GenerateArgs genArgs, IBackupProcessMonitor processMonitor, out BusinessResult br);

        /// <summary>
        /// Méthode permettant d'obtenir les localisations utilisables
        /// </summary>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        /// <returns>null si une erreur se passe sur une ou plusieurs localisations (voir BR). Une collection de localisation sinon</returns>
        BackupLocationCollection GetBackupLocations(out BusinessResult br);

        /// <summary>
        /// Méthode permettant d'obtenir l'état de la localisation serveur
        /// </summary>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        /// <returns>null si une erreur se passe et que la localisation Serveur ne peut être utilisée. La localisation sinon.</returns>
        BackupLocation GetBackupLocationServer(out BusinessResult br);

        /// <summary>
        /// Méthode permettant d'avoir le process de la génération d'un package de sauvegarde passé en paramètre
        /// </summary>
        /// <param name="process">Le code du process à monitorer</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        /// <returns>null s'il y a une erreur. Le process status sinon.</returns>
        ProcessStatus GetGenerateProcessStatus(Guid process, out BusinessResult br);

        /// <summary>
        /// Méthode permettant d'obtenir le status d'un process de restauration en train de s'exécuter
        /// </summary>
        /// <param name="process">Le code du process à monitorer</param>
        /// <param name="context">Le contexte des restaurations en process</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        /// <returns>Le status du process dans le contexte. null s'il y a une erreur.</returns>
        ProcessStatus GetRestoreProcessStatus(Guid process, ContextConnection context, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de supprimer des sauvegardes d'une localisation
        /// </summary>
        /// <param name="backups">Les informations sur les sauvegardes à supprimer</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        void RemoveBackups(IEnumerable<PackageFileInfo> backups, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de rechercher les sauvegardes à restaurer à partir d'une localisation passée en paramètres
        /// </summary>
        /// <param name="location">La localisation pour rechercher les restauration</param>
        /// <param name="packageFilter">Le filtre pour la recherche de packages. Cela permet de signaler aux recherches les sauvegardes à traiter (option de sauvegardes)</param>
        /// <param name="recursiveSearch">Recherche récursive uniquement dans la localisation pour trouver les restaurations</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        /// <returns>La collection des sauvegardes trouvées</returns>
        PackageFileInfoCollection ResearchBackupsFrom(BackupLocation location, PackageFilter packageFilter, bool recursiveSearch, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de charger les sauvegardes de la recherche.
        /// </summary>
        /// <param name="location">Localisation de recherche.</param>
        /// <param name="packageFilter">Filtre des packages.</param>
        /// <param name="recursiveSearch">Recherche recursive.</param>
        /// <param name="fileName">Nom qui doit satisfaire la recherhce.</param>
        /// <param name="br">Business resullt.</param>
        /// <returns>collection PackageFileInfoCollection</returns>
        PackageFileInfoCollection ResearchMatchBackupsFrom(BackupLocation location, PackageFilter packageFilter, bool recursiveSearch, string fileName, out BusinessResult br);

        /// <summary>
        /// Récupérer un package par son identifiant.
        /// </summary>
        /// <param name="id">Identidiant du package</param>
        /// <param name="br">BusinessResult renseigné.</param>
        /// <returns>Package correspondant si trouvé. Sinon null.</returns>
        PackageFileInfo GetBackupById(Guid id, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de lancer la restauration d'une ou plusieurs sauvegardes données en paramètres
        /// </summary>
        /// <param name="restArgs">Les informations pour la restauration des sauvegardes</param>
        /// <param name="processMonitor">Le monitor permettant d'obtenir les retours des restaurations</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        void Restore(RestoreArgs restArgs, IBackupProcessMonitor processMonitor, out BusinessResult br);

        /// <summary>
        /// Cette méthode permet d'obtenir l'Espace Disponible dans le moyen de stockage pour obtenir l'espace libre
        /// accessible pour l'utilisateur
        /// </summary>
        /// <param name="location">La localisation dont il faut chercher les informations</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        /// <returns>Une information sur la localisation s'il n'y a pas eu d'erreurs. 0 sinon, il faut utiliser le Business Result pour connaître l'erreur</returns>
        long GetAvailableSpace(BackupLocation location, out BusinessResult br);

        /// <summary>
        /// Contrôle l'espace disponible pour une description pour travailler dans un moyen de stockage (stockage par défaut : Local)
        /// </summary>
        /// <param name="description">la description à contrôler</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        /// <returns>true si espace libre acceptable</returns>
        bool ControlFreeSpaceForWorking(ContainerRootDescription description, out BusinessResult br);

        /// <summary>
        /// Invalide le cache pour cette localisation pour eviter que les packages soient remontés plusieurs fois.
        /// </summary>
        /// <param name="location">Localisation cible</param>
        void InvalidatePackageCacheForThisLocation(BackupLocation location);

        /// <summary>
        /// Verifie si le backup est bien un backup local.
        /// </summary>
        /// <param name="backup">backup a vérifier.</param>
        /// <param name="br">Businessresult a remplir.</param>
        /// <returns>true si le contenu du backup est bien present en local.</returns>
        bool DoesLocalBackupExists(PackageFileInfo backup, out BusinessResult br);
    }
}
