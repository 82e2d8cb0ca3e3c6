using System;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Progiciel.Data.Licence.CheckVolumes;

namespace Lanlavik.Progiciel.Data.Licence
{
	/// <summary>
	/// Interface qui définit le provider d'input en cas d'échec de la verif de check.
	/// </summary>
	public interface ILicenceInputProvider
	{
		/// <summary>
		/// Envoi un warning sans fermer le programme
		/// </summary>
		/// <param name="message">Message en erreur à afficher</param>
		void Warning(string message);

		/// <summary>
		/// Echec de la procédure de checkLicence durant le startup. Fermeture du programme
		/// </summary>
		/// <param name="message">Message à afficher</param>
		void Failure(string message);
		/// <summary>
		/// Overload that also passes the access kind and the used volumes, for failures caused by
		/// volume limits.
		/// </summary>
		void Failure(string message, string accessKind, UsedVolumeCollection usedVolumes = null);

		/// <summary>
		/// Demande d'activation à partir de la clef d'installation.
		/// </summary>
		/// <param name="installKey">Clef d'installation</param>
		/// <param name="activationKey">Clef d'activation</param>
		bool Activation(byte[] installKey, out byte[] activationKey);

		/// <summary>
		/// Activation driven by a provider object instead of raw key bytes.
		/// </summary>
		bool Activation(IActivationProvider activationProvider);

		bool AskConfirmation(string message, string caption);

		bool AcceptTermsOfUse(string licenceName);

		/// <summary>
		/// Lets callers avoid showing prompts when there is no interactive user.
		/// </summary>
		bool IsInteractiveSession();

		event EventHandler<UserCanHandleLicenceWarningEventArgs> UserCanHandleLicenceWarnings;

		/// <summary>
		/// Decides whether a given user may handle warnings for this licence, alongside the public
		/// event.
		/// </summary>
		bool UserCanHandleLicenceWarningsInternal(User authenticatedUser, InstalledLicence licence);
	}
}
