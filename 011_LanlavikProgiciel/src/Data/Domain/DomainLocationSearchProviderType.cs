namespace Lanlavik.Progiciel.Data.Domain
{
	/// <summary>
	/// Types de fournisseur fonctionnel
	/// </summary>
	public enum DomainLocationSearchProviderType
	{
		/// <summary>
		/// Fourniseur utilisant une requêtes SQL de connexion
		/// </summary>
		SearchWithInternalRequestSql,
		/// <summary>
		/// Fournisseur utilisant une procédure stockée partiellement externe à l'appli
		/// </summary>
		SearchWithPartialProcSto,
		/// <summary>
		/// Fournisseur utilisant une procédure stockée entièrement externe à l'appli
		/// </summary>
		SearchWithFullProcSto
	}
}
