namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using Lanlavik.Porc.Core.Common.Remarks;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Représentation d'un dépôt d'importation des remarques
    /// </summary>
    public class ImportRepositoryRemarkLoaded : ImportRepository
    {
        /// <summary>
        /// Liste des remarques
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryRemark> Remarks { get; set; }

        /// <summary>
        /// Liste des catégories de remarques.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryRemarksCategory> RemarksCategories { get; set; }

        /// <summary>
        /// Liste des valeurs de remarques de type liste.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryRemarkListValue> RemarkListValues { get; set; }
    }
}
