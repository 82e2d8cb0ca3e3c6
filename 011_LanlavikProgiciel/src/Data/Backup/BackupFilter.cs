using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Package;

using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Startup;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Permet de filtrer des backup descriptions pour les restauration.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PackageFilter))]
    [KnownType(typeof(Lanlavik.Progiciel.Data.Domain.DomainFilter))]
    [KnownType(typeof(ContainerRootDescription))]
    [KnownType(typeof(BackupDescription))]
    public class BackupFilter : PackageFilter
    {
        #region Proprietes

        /// <summary>
        /// Obtient ou définit les informations de recherche de jeux de sauvegarde.
        /// </summary>
        [DataMember]
        public Lanlavik.Progiciel.Data.Domain.DomainFilter DomainFilter { get; set; }

        /// <summary>
        /// Obtient la liste des identifiants de domaine exclus lors de l'application du filtre.
        /// Ces domaines entraînent un message d'avertissement.
        /// </summary>
        /// <remarks>Permet actuellement d'exclure la base MASTER du résultat lors d'une restauration. La base MASTER existe toujours et n'est pas restaurée.</remarks>
        [DataMember]
        public System.Collections.ObjectModel.Collection<int> ExcludeDomains { get; private set; }

        /// <summary>
        /// Permet de savoir si la base de données correspond à la base en cours.
        /// </summary>
        public Func<RestoreBackupPredicateArgs, bool> RestoreBackupPredicate { get; internal set; }
        #endregion

        #region Methodes

        /// <summary>
        /// Permet de savoir si une description de backup va pouvoir ou non être utilisée en restoration.
        /// </summary>
        /// <param name="containerRootDescription">Description</param>
        /// <param name="sqlServerInstance">Serveur SQL ou l'on souhaite restaurer la base.</param>
        /// <returns>True si la base pourra d'être utilisée en restauration, False sinon.</returns>
        public bool OnRestoreBackupSelected(ContainerRootDescription containerRootDescription, SqlServerInstance sqlServerInstance)
        {
            // Descriptions of other types, or a filter without a predicate, are always accepted.
            BackupDescription backupDescription = containerRootDescription as BackupDescription;
            if(backupDescription != null && this.RestoreBackupPredicate != null)
            {
                var args = new RestoreBackupPredicateArgs(backupDescription, sqlServerInstance);
                return this.RestoreBackupPredicate(args);
            }

            return true;
        }

        /// <summary>
        /// Validation d'une sauvegarde
        /// </summary>
        /// <param name="containerRootDescription">
        /// The container root description.
        /// </param>
        /// <returns>
        /// Le résultat du filtre, comportant des avertissements si la sauvegarde ne correspond pas au filtre.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public override BusinessResult PassFilter(ContainerRootDescription containerRootDescription)
        {
            // Anything that is not a BackupDescription becomes null here, and later property reads
            // on it throw.
            BackupDescription backupDescription = containerRootDescription as BackupDescription;

            BusinessResult br = new BusinessResult();

            // Base filter errors end the method before the warnings below.
            br.Merge(base.PassFilter(backupDescription));

            if(!br.IsSuccess)
            {
                // Pas la peine d'aller plus loin, on a déjà une erreur, on en quitte.
                return br;
            }

            // Ce système de filtrage permet de savoir si la sauvegarde peut être restaurée sur la base courante.
            // La sauvegarde est toujours sélectionnée, affichage d'un "Avertissement" si les conditions ci-dessous ne sont pas remplies.
            // * Radical applicatif identique
            // * Identifiant client identique
            // * Version de l'application inférieur ou égale
            // * Libellé du jeu de données identique
            // * Identifiant de domaine identique

            int itemToFilter = 1;
            // DomainFilter must be set; with the default null from the constructor these reads
            // throw.
            bool filterByClientIdentity = !string.IsNullOrEmpty(this.DomainFilter.ClientIdentity);
            // Domain ids of 0 or below disable the domain comparison.
            bool filterByDomain = this.DomainFilter.IdDomain > 0;
            bool filterByAppVersion = this.DomainFilter.VersionApplication != null;
            bool filterByBaseLabel = this.DomainFilter.DatasetLabel != null;
            bool filterByMaxSqlVersion = this.DomainFilter.MaxVersionSqlServer != null;

            int currentVersionNumber = numberVersion(this.DomainFilter.VersionApplication);
            // An unknown or out-of-range current version becomes int.MaxValue, so no backup is
            // judged newer.
            if(currentVersionNumber <= 0)
            {
                currentVersionNumber = int.MaxValue;
            }

            // A backup without a version gives -1 and never triggers the version warning.
            int backupVersionNumber = numberVersion(backupDescription.VersionApplication);

            // Pour éviter le wrap
            if(itemToFilter != 0)
            {
                // Le radical applicatif n'est pas le même.
                bool filterRadicalApplicationSame = this.DomainFilter.RadicalApplication.Equals(backupDescription.RadicalApplication);
                // The radical is always compared; a difference only adds a warning and never
                // rejects.
                if(!filterRadicalApplicationSame)
                {
                    // Permet juste d'avertir que la base à restaurer à un radical applicatif différent.
                    br.AddWarning
                        (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.BackupFilterWarning,
                            Lanlavik.Data.Internal.ResourceTypes.Message,
                            "Backup.Common.BackupFilterExplain_NotSameRadApp",
                            backupDescription.RadicalApplication);
                }
            }

            // The comparison ignores case, so "Abc" and "ABC" count as the same client.
            if(filterByClientIdentity && !this.DomainFilter.ClientIdentity.Equals(backupDescription.ClientIdentity, StringComparison.InvariantCultureIgnoreCase))
            {
                // Permet juste d'avertir que la base à restaurer à une identité client différente.
                // La variable du motif est le : Nom du client
                br.AddWarning
                    (
                        Lanlavik.Data.BusinessErrorKinds.BackupServices.BackupFilterWarning,
                        Lanlavik.Data.Internal.ResourceTypes.Message,
                        "Backup.Common.BackupFilterExplain_NotSameClient",
                        backupDescription.ClientIdentity);
            }

            // The warning is raised only when the backup version is strictly higher than the
            // current one.
            if(filterByAppVersion && currentVersionNumber < backupVersionNumber)
            {
                // Permet juste d'avertir que la version de l'application est inférieure à celle indiquée par le backup à restaurer.
                // La variable du motif est le : Version de l'application (BackupDescription)
                br.AddWarning
                    (
                        Lanlavik.Data.BusinessErrorKinds.BackupServices.BackupFilterWarning,
                        Lanlavik.Data.Internal.ResourceTypes.Message,
                        "Backup.Common.BackupFilterExplain_VersionUpper",
                        backupVersionNumber);
            }

            if(filterByBaseLabel && !this.DomainFilter.DatasetLabel.Equals(backupDescription.BaseLabel, StringComparison.InvariantCultureIgnoreCase))
            {
                // Permet juste d'avertir que le libellé de la base est différent de celui indiqué par le backup à restaurer.
                // La variable du motif est le : Libellé du jeu de données
                br.AddWarning
                    (
                        Lanlavik.Data.BusinessErrorKinds.BackupServices.BackupFilterWarning,
                        Lanlavik.Data.Internal.ResourceTypes.Message,
                        "Backup.Common.BackupFilterExplain_NotSameBaseLabel",
                        backupDescription.BaseLabel);
            }

            // Only major.minor are compared, so a backup from a later build of the same release
            // does not warn.
            if(filterByMaxSqlVersion && VersionHelper.CompareTo(backupDescription.VersionSqlServer, this.DomainFilter.MaxVersionSqlServer, 2) > 0)
            {
                // Permet juste d'avertir que la version de SQL Server enregistré dans la backup description est plus élevée que celle du serveur instance SQL.
                // La variable du motif est le : Version de SQL Server
                br.AddWarning(
                    Lanlavik.Data.BusinessErrorKinds.BackupServices.BackupFilterWarning,
                    Lanlavik.Data.Internal.ResourceTypes.Message,
                    "Backup.Common.BackupFilterExplain_VersionSqlServerConflicting",
                    Lanlavik.Data.SqlClient.SqlServerVersionHelper.GetSqlServerVersionLabel(backupDescription.VersionSqlServer));
            }

            if(filterByDomain)
            {
                if(!this.DomainFilter.IdDomain.Equals(backupDescription.IdDomain))
                {
                    // Permet juste d'avertir que la base à restaurer fait référence à une domaine différent.
                    // La variable du motif est le : Id Domaine
                    br.AddWarning
                        (
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.BackupFilterWarning,
                            Lanlavik.Data.Internal.ResourceTypes.Message,
                            "Backup.Common.BackupFilterExplain_NotSameDomain",
                            backupDescription.IdDomain);
                }
            }

            // Cas spécial lors de la restauration si l'image contient les bases système alors la base MASTER est trouvée.
            // Avertissement si le domaine fait partie des domaines exclus.
            if(this.ExcludeDomains != null && this.ExcludeDomains.Count > 0)
            {
                // An excluded domain still passes and only carries its own warning kind.
                if(this.ExcludeDomains.Contains(backupDescription.IdDomain))
                {
                    br.AddWarning(
                            Lanlavik.Data.BusinessErrorKinds.BackupServices.BackupFilterExcludedDomainWarning,
                            Lanlavik.Data.Internal.ResourceTypes.Message,
                            "Backup.Common.BackupFilterExplain_DomainExcluded",
                            backupDescription.IdDomain);
                }
            }

            return br;
        }

        /// <summary>
        /// Obtient le nombre de la version.
        /// </summary>
        /// <param name="version">Version à controler.</param>
        /// <returns>Le nombre obtenu à partir de la version.</returns>
        private static int numberVersion(System.Version version)
        {
            if(version == null)
            {
                // -1 marks a missing version; callers treat values of 0 or below as unknown.
                return -1;
            }

            if(version.Minor > 99 || version.Build > 999)
            {
                Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Version reçue incorrecte (V={0})", version));
                // Minor above 99 or build above 999 would overlap the next field, so such versions
                // are refused with -2.
                return -2;
            }

            // Example: 5.12.345 gives 5*100000 + 12*1000 + 345 = 512345. Revision is ignored.
            return version.Build + version.Minor * 1000 + version.Major * 1000 * 100;
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupFilter"/>.
        /// </summary>
        public BackupFilter()
        {
            this.DomainFilter = null;
            // The exclusion list starts empty and is filled in place, since its setter is private.
            this.ExcludeDomains = new Collection<int>();
        }
        #endregion
    }
}
