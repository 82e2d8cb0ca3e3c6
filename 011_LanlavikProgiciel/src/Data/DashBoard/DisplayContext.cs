namespace Lanlavik.Progiciel.Data.DashBoard
{
	/// <summary>
	/// Contexte d'affichage des utilisateurs
	/// </summary>
	public enum DisplayContext
	{
		/// <summary>
		/// Affichage de tous les utilisateurs du domaine en cours
		/// </summary>
		Domain,
		/// <summary>
		/// Affichage des utilisateurs se trouvant dans le folder
		/// </summary>
		Folder,
		/// <summary>
		/// Affichage uniquement de l'utilisateur passé en paramètre
		/// </summary>
		User
	}
}
