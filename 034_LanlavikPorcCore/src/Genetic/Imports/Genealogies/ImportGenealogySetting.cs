using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Classe de définition des settings d'un import
    /// </summary>
    [DataContract]
    public class ImportGenealogySetting
    {
        #region Properties
        /// <summary>
        /// Obtient ou définit l'identifiant unique d'un éditeur de dépôt
        /// </summary>
        [DataMember]
        public int? RepositoryEditorId { get; set; }
        #endregion
    }
}
