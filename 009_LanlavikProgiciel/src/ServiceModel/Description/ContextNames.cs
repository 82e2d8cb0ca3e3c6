using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.ServiceModel.Description;

namespace Lanlavik.Progiciel.ServiceModel.Description
{
	/// <summary>
	/// Définit les valeurs de l'objet donnée partagé dans le contexte de contenu WCF
	/// </summary>
	public static class ContextNames
	{
		/// <summary>
		/// Radical représentant l'application cliente
		/// </summary>
		public const string RadicalApplication = "Radical";
		/// <summary>
		/// Identifiant du domaine métier sollicité
		/// </summary>
		public const string DomainId = "DomainId";
		/// <summary>
		/// Donnée représentant le nom de la base de données métier sollicitée
		/// </summary>
		public const string DataBaseName = "BDName";
		/// <summary>
		/// Identifiant du client concerné par la requête
		/// </summary>
		public const string ClientId = "ClientId";
		/// <summary>
		/// Libellé de la base de données sollicitée
		/// </summary>
		public const string DataSetLabel = "DataSetLabel";
		/// <summary>
		/// Données représentant l'utilisateur final logué.
		/// </summary>
		public const string UserId = "UserId";

        /// <summary>
        /// Données représentant l'état d'initialisation du domaine fonctionnellement métier dans les versions plus anciennes.
        /// </summary>        
        internal const string InitDomainInOldVersion = "InitDomainInOldVersion";
	}
}
