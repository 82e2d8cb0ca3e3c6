using Lanlavik.Data.Messaging;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Paramètres de l'assistant de configuration de la messagerie.
	/// </summary>
	public class MessagingConfigurationWizardParameter
	{
		/// <summary>
		/// Paramètres du compte à modifier ; null pour en créer un.
		/// </summary>
		public MessagingParameter MessagingParameter { get; set; }

		/// <summary>
		/// Type de compte imposé à l'assistant ; null pour laisser le choix.
		/// </summary>
		public AccountType? WizardAccountTypeContext { get; set; }
	}
}
