using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    /// <summary>
    /// Classe regroupant le lien concept projet, le champ personalisé et le pk
    /// </summary>
    [DataContract]
    public class RepositoryProjectConceptLink
    {
		/// <summary>
		/// Représente la clé en BD
		/// </summary>
        [DataMember, Key]
        public RepositoryConceptEntityKey? Key { get; set; }

		/// <summary>
		/// Représente l'id du repository
		/// </summary>
        [DataMember]
        public Guid RepositoryId { get; set; }

		/// <summary>
		/// Réchupère ou définie le champ d'import par default
		/// </summary>
        [DataMember]
        public bool IsImportDefault { get; set; }

		/// <summary>
		/// Récupère ou défine le champ d'export par default
		/// </summary>
        [DataMember]
        public bool IsExportDefault { get; set; }
    }
}
