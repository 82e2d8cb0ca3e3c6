using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Repositories
{
	/// <summary>
	/// Identified by an integer Id in the database, while Code carries the "RN_" prefix for
	/// user-created repositories.
	/// </summary>
	[DataContract]
    public class RepositoryEditor
    {
		/// <summary>
		/// Identifiant de l'éditeur dans la base de donnée
		/// </summary>
		[Key, DataMember]
        public int Id { get; set; }

		/// <summary>
		/// Code identifiant le référentiel, commence par "RN_" pour les référentiels créés par l'utilisateur.
		/// </summary>
		[DataMember]
        public string Code { get; set; }
		/// <summary>
		/// Nom de l'éditeur 
		/// </summary>
		[DataMember]
        public string Name { get; set; }
    }
}
