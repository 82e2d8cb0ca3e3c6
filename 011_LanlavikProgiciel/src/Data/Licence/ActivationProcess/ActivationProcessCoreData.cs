using System;
using System.IO;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Licence.ActivationProcess
{
	/// <summary>
	/// Données du processus de lecture et activation de licences.
	/// </summary>
	public interface IActivationProcessCoreData : ICheckLicenceData
	{
		/// <summary>
		/// Read only; implementations decide where the running version comes from.
		/// </summary>
		Version ApplicationVersion { get; }

		/// <summary>
		/// Lecture et téléchargement de la clé d'activation à partir de la clé de préinstallation. 
		/// </summary>
		/// <param name="installKey"></param>
		/// <param name="licenceStream">Retourne le flux de la licence téléchargée</param>
		/// <param name="br"></param>
		/// <returns></returns>
		byte[] GetActivationKey(byte[] installKey, out Stream licenceStream, out Lanlavik.Data.BusinessResult br);

		/// <summary>
		/// Vérifier si on a le droit d'activer la licence dans une machine supplémentaire
		/// </summary>
		/// <param name="idLicence"></param>
		/// <param name="machineHash">Code de la machine</param>
		/// <param name="willUseTolerance"></param>
		/// <param name="br"></param>
		/// <returns></returns>
		bool CheckRemainingActivableMachine(string idLicence, byte[] machineHash, out bool activationOnNewMachine, out bool willUseTolerance, out int numberOfPreviousActivations, out BusinessResult br);

		/// <summary>
		/// The only settable member here, so the activation process can change whether activation
		/// is required while it runs.
		/// </summary>
		ActivationRequired ActivationRequired { get; set; }

		/// <summary>
		/// This delay and the ones below are plain int counts with no unit given; implementations
		/// define the unit.
		/// </summary>
		int WarningDelayBeforeLicenceExpiration { get; }

		int WarningDelayBeforeDemoExpiration { get; }

		/// <summary>
		/// Sauvegardes de la licence d'activation.
		/// </summary>
		/// <param name="installedLicence"></param>
		void SaveLicence(InstalledLicence installedLicence);

		/// <summary>
		/// Lecture et installation de la licence. 
		/// </summary>
		BusinessResult InstallLicence(Stream licenceStream);

		int WarningDelayBeforeActivation { get; }

		/// <summary>
		/// Provider de la clé d'activation provenant de telle sous telle source
		/// </summary>
		ILicenceInputProvider LicenceInputProvider { get; }

		/// <summary>
		/// The key is an out parameter, so it is always assigned, even when the call returns false.
		/// </summary>
		bool GetVisualActivationKey(byte[] installKey, out byte[] activationKey);
	}

	/// <summary>
	/// Provider de la clé d'activation à partir de plusieurs sources : saisie, 
	/// </summary>
	public interface IActivationProvider
	{
		/// <summary>
		/// Null means no activation expiration date is held yet.
		/// </summary>
		DateTime? ActivationExpirationDate { get; }
		int NumberOfPreviousActivations { get; }
		bool IsConnected { get; }

		byte[] InstallKey { get; }
		/// <summary>
		/// The only settable member of the provider, so a key entered or read later can replace the
		/// current one.
		/// </summary>
		byte[] ActivationKey { get; set; }

		string[] ToStrings(byte[] key);

		/// <summary>
		/// The params array lets callers pass each key part as its own argument, or one array such
		/// as the result of ToStrings.
		/// </summary>
		byte[] FromString(params string[] keyParts);

		/// <summary>
		/// Vérifier que la clé est valide, sont synthaxe ainsi que son numéro d'activation
		/// </summary>
		/// <returns></returns>
		bool CheckActivationKey(byte[] activationKey);

		/// <summary>
		/// Checks the given key; the overload without a parameter takes no key.
		/// </summary>
		bool CheckwillUseTolerance(byte[] activationKey);

		/// <summary>
		/// Vérifier si la machine possède des activations disponible ou il faut utiliser la tolérance
		/// </summary>
		/// <param name="installKey"></param>
		/// <param name="br"></param>
		/// <returns></returns>
		bool CheckRemainingActivableMachine(byte[] installKey, out BusinessResult br);

		/// <summary>
		/// Vérifier si l'utilisateur va utiliser la tolérance
		/// </summary>
		/// <returns></returns>
		bool CheckwillUseTolerance();

		/// <summary>
		/// Activer la licence.
		/// </summary>
		/// <returns></returns>
		bool Activate(byte[] key, out BusinessResult br);

		/// <summary>
		/// Activer la licence.
		/// </summary>
		/// <param name="br">Résultat de l'opération</param>
		/// <returns>Retourne true si on peut continuer le processus d'activation, false
		/// sinon.</returns>
		bool Activate(out BusinessResult br);

		/// <summary>
		/// Met à jour la date d'activation, si la date d'activation a déja été
		/// calculée c'est la dernière date d'activation qui sera retournée.
		/// </summary>
		void SetActivationExpirationDate();
	}
}
