namespace Lanlavik.Progiciel.Data.Backup
{
	/// <summary>
	/// l'emplacement des paramètres configurés
	/// </summary>
	public enum BackupSettingsLocationType
	{
		/// <summary>
		/// les paramètres se trouvent dans la configuration de l'application
		/// </summary>
		Server = 0x0000,
		/// <summary>
		/// les paramètres se trouvent dans la configuration de l'utilisateur
		/// </summary>
		User = 0x0001,
		/// <summary>
		/// les paramètres se trouvent dans le domaine en cours
		/// </summary>
		EndDomain = 0x0002,
		/// <summary>
		/// emplacement de fin de domaine (nom des appelants de EndDomain)
		/// </summary>
		End = EndDomain,
		/// <summary>
		/// emplacement local du poste client
		/// </summary>
		Local = 0x0003,
	}
}
