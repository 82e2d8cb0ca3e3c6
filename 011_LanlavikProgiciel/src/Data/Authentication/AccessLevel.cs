namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Représente les niveaux d'accès possibles pour un utilisateur
	/// </summary>
	public enum AccessLevel
	{
		/// <summary>
		/// Order matters: access checks compare these values with &gt;=, so each level includes all
		/// the lower ones.
		/// </summary>
		Anonymous = 0,
		User,
		DomainAdmin,
		UserDirectoryAdmin
	}
}
