namespace Lanlavik.Progiciel.Data.Domain
{
	/// <summary>
	/// Etat de démarrage d'une application.
	/// </summary>
	public enum StartedResult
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
		/// Le domaine doit être initialisé.
		/// </summary>
		InitializeDomainRequired = 2,
		/// <summary>
		/// Shares 0, 1 and 3 with AfterDomainIsSelectedResult.
		/// </summary>
		None = 3,
		/// <summary>Echec du démarrage (nom des appelants de Error).</summary>
		Nok = Error,
		/// <summary>Démarrage annulé (nom des appelants de Cancel).</summary>
		CancelStartup = Cancel,
		/// <summary>
		/// Démarrage réussi.
		/// </summary>
		Ok = 4,
		/// <summary>
		/// Démarrage réussi, le domaine de l'application était déjà initialisé.
		/// </summary>
		ApplicationAlreadyInitialized = 5
	}
}
