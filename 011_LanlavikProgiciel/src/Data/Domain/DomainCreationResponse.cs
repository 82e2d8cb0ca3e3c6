namespace Lanlavik.Progiciel.Data.Domain
{
	/// <summary>
	/// Alternative de création de domaine applicatif.
	/// </summary>
	public enum DomainCreationResponse
	{
		/// <summary>
		/// Le domaine se créé "from scratch".
		/// </summary>
		Create,
		/// <summary>
		/// Le domaine est une restauration d'un domaine créé auparavant.
		/// </summary>
		Restore,
		/// <summary>
		/// Le domaine à créer est une migration d'un ancien domaine.
		/// </summary>
		Migrate,
		/// <summary>
		/// Aucune action.
		/// </summary>
		None
	}
}
