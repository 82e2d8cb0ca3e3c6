namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Les deux modes de gestion des utilisateurs des applications Lanlavik :
	/// soit gestion Lanlavik embarquée, et l'application offre toutes les possibilités de paramétrage et d'administration,
	/// soit possibilité de plugger un Directory Service ou de l'ADFS.
	/// </summary>
	public enum UsersManagementMode
	{
		/// <summary>
		/// Création des users : par le CBAP ou par le IGDS ou ...
		/// </summary>
		Creation = 0,
		/// <summary>
		/// Migration des users : de Listes.ini (Isya), de base Infowin, Win : de l'AD ?
		/// </summary>
		Migration = 1,
		/// <summary>
		/// Aucune gestion d'utilisateurs : le domaine est créé avec son administrateur seul.
		/// </summary>
		None = 2,
		/// <summary>
		/// Les utilisateurs passent par le gestionnaire d'utilisateurs (conversion d'un ancien domaine).
		/// </summary>
		UserManager = 3,
		/// <summary>
		/// Gestion Lanlavik embarquée.
		/// </summary>
		Lanlavik = 4,
		/// <summary>
		/// Utilisateurs d'un annuaire branché (Isadroit).
		/// </summary>
		Isadroit = 5
	}
}
