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
		None,
		/// <summary>Création "from scratch" (nom des appelants de Create).</summary>
		CreateNew = Create,
		/// <summary>Restauration depuis un fichier de sauvegarde (nom des appelants de Restore).</summary>
		FromFile = Restore,
		/// <summary>Conversion d'un ancien domaine (nom des appelants de Migrate).</summary>
		ConvertOldDomain = Migrate,
		/// <summary>Création annulée : aucune action (nom des appelants de None).</summary>
		Cancel = None
	}
}
