namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Représentation du résultat pour l'ajout des remarques sur des valeurs.
    /// </summary>
    [DataContract]
    public class AddRemarksRepository
    {
        /// <summary>
        /// Obtient ou définit la liste des remarques ajoutées.
        /// </summary> 
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<Remark> AddRemarks { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des remarques en erreur car parent introuvable.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<RepositoryRemark> ErrorRepositoryRemarks { get; set; }
    }
}
