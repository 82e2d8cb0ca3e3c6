namespace Lanlavik.Progiciel.Data.Licence.ActivationProcess
{
	/// <summary>
	/// Ordered from no activation, through optional, to mandatory.
	/// </summary>
	public enum ActivationRequired
	{
		/// <summary>
		/// L'application ne renvoit rien car aucune activation n'est disponible
		/// </summary>
		None = 0,

		/// <summary>
		/// L'application note l'ActivationRequired de l'utilisateur en base de donnée et continue à s'utiliser normalement
		/// </summary>
		Optional = 1,

		/// <summary>
		/// L'application renvoit l'information d'ActivationRequired à l'utilisateur en lui formulant une demande d'activation non optionnelle
		/// </summary>
		Mandatory = 2
	}
}
