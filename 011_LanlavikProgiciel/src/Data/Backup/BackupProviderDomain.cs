using Lanlavik.Data.Package;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Classe comportant le provider des dataset présents sur un serveur SQL.
    /// </summary>
    [Lanlavik.Data.Backup.BackupRegister("A732D109-6216-4002-8123-10C1CA6703B9")]
    internal class BackupProviderDomain : ContainerProvider
    {
        #region Methodes surchargées

        /// <summary>
        /// Sauvegarde de la base courante.
        /// </summary>
        /// <param name="containerDescription">La description du container parent ne doit pas être nul</param>
        /// <exception cref="System.ArgumentNullException">La description ne doit pas être nul car il s'agit du container parent.</exception>
        /// <exception cref="PackageException">Un élément soit être indiqué pour sauvegarder la base courante</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        protected override void CompleteSubDescriptions(ContainerDescription containerDescription)
        {
            // A null parent is rejected first, since every later step reads its business infos.
            if(containerDescription == null)
            {
                throw new System.ArgumentNullException("containerDescription", "The container can not be generated from any description.");
            }

            // The current base name comes from the connection string, so an empty or unparseable
            // connection string stops the backup here.
            if(string.IsNullOrEmpty(BackupProviderTechnicHelper.GetCurrentBaseName()))
            {
                throw new PackageException("The base's name wasn't found.");
            }

            // La description courante contient l'identification du domaine à sauvegarder.
            string sDomainFilter = "-1";
            // If several business infos carry the domain id, the last one seen wins.
            foreach(Lanlavik.Data.Package.BusinessInfo businessInfo in containerDescription.BusinessInfos)
            {
                if(businessInfo.Id.ToString().Equals("3C9707B2-73F2-4E05-9990-CD8FCB526112", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    sDomainFilter = businessInfo.Value;
                }
            }

            // "-1" is the starting value, so this catches both a missing domain entry and an entry
            // whose value is empty.
            if(string.IsNullOrEmpty(sDomainFilter) || string.Equals(sDomainFilter, "-1", System.StringComparison.Ordinal))
            {
                throw new PackageException("The identification of domain wasn't found.");
            }

            System.Guid? providerDescriptionGuid = null;
            // A registered default provider id takes priority over the helper's fixed description
            // provider id.
            string idDefaultProvider = Lanlavik.Data.Backup.BackupRegisterAttribute.IdDefaultProvider;
            if(string.IsNullOrEmpty(idDefaultProvider))
            {
                providerDescriptionGuid = BackupProviderTechnicHelper.IdProviderForDescription;
            }
            else
            {
                // This throws if the registered id is not a valid GUID string.
                providerDescriptionGuid = new System.Guid(idDefaultProvider);
            }

            // The new description is built with the parent description passed in and is not kept
            // in a local or field after this method.
            var domainDescription = new ContainerDescription(providerDescriptionGuid, containerDescription);
            // Every business info of the parent is copied, the domain id included.
            foreach(Lanlavik.Data.Package.BusinessInfo businessInfo in containerDescription.BusinessInfos)
            {
                domainDescription.AddBusinessInfo(businessInfo);
            }
        }

        /// <summary>
        /// Création
        /// </summary>
        /// <param name="containerGenerated">
        /// La description du package de sauvegarde doit être valorisé.
        /// </param>
        protected override void CreateElementOfContainer(Container containerGenerated)
        {
        }

        /// <summary>
        /// Restauration
        /// </summary>
        /// <param name="containerParent">
        /// Le container parent.
        /// </param>
        protected override void RestoreElementOfContainer(Container containerParent)
        {
        }
        #endregion
    }
}
