namespace Lanlavik.Progiciel.Data.Domain
{
	/// <summary>
	/// Etat de démarrage d'une application après la sélection du domaine.
	/// </summary>
	public enum AfterDomainIsSelectedResult
	{
		/// <summary>
		/// Erreur de l'initialisation.
		/// </summary>
		Error = 0,
		/// <summary>
		/// L'utilisateur a annulé l'initialisation.
		/// </summary>
		Cancel = 1,
		/// <summary>
		/// The value 2 is not used here, while StartedResult uses 2 for InitializeDomainRequired.
		/// </summary>
		None = 3,
		/// <summary>
		/// L'application doit être relancée.
		/// </summary>
		Restart = 4,
		/// <summary>
		/// L'application doit être relancée pour convertir les données du domaine.
		/// </summary>
		RestartWithConversion = 5,
		/// <summary>
		/// Les actions après le choix du domaine ont réussi : l'application s'ouvre.
		/// </summary>
		Success = 6,
		/// <summary>
		/// Les actions après le choix du domaine ont été interrompues : l'application ne s'ouvre pas.
		/// </summary>
		Aborted = 7
	}
}
