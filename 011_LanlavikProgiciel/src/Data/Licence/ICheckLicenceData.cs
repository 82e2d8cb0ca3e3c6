using System;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Licence
{
	/// <summary>
	/// State read during the licence check; CurrentStep is the only settable member.
	/// </summary>
	public interface ICheckLicenceData
	{
		ProtectionStep CurrentStep { set; get; }
		bool IsEmployee { get; }
		InstalledLicence InstalledLicence { get; }
		Guid MachineId { get; }
		Version MinAuthorizedVersion { get; }
		bool IsConnected { get; }
		DateTime SystemDate { get; }
	}

	/// <summary>
	/// Delegate pour récupérer la clef de machine (à définir par les types héritants afin de proposer une clé unique par machine)
	/// </summary>
	/// <returns>Retourne le tableau de bytes de la clef machine</returns>
	public delegate byte[] GetKeyFunc();

	/// <summary>
	/// Delegate de récupération des licences au SQLprovider
	/// </summary>
	/// <param name="clientId">Informations client</param>
	/// <param name="domainId">Identifiant du domaine</param>
	/// <param name="applicationName">Nom de l'application recherchée</param>
	/// <param name="dateOfLastUse">Date de dernière utilisation (récupérée parmis les logiciels intallés)</param>
	/// <param name="systemDate">GMT de la base de données</param>
	/// <returns>FileDataStream licence - Empty si aucune licence trouvée</returns>
	public delegate System.IO.Stream GetLicenceStreamFunc(string clientId, int domainId, string applicationName, out string dateOfLastUse, out DateTime systemDate, out bool updated, out byte[] usedVolumes, out BusinessResult br);

	/// <summary>
	/// Every external licence delegate reports its outcome through a BusinessResult out parameter.
	/// </summary>
	public delegate System.IO.Stream GetExternalLicences(System.Collections.ObjectModel.Collection<int> licenceIds, out BusinessResult br);

    /// <summary>
    /// Besides the yes or no answer, the out values say whether this is a new machine, whether
    /// tolerance will be used and how many activations came before.
    /// </summary>
    public delegate bool CheckExternalRemainingActivableMachine(string idLicence, byte[] machineHash, out bool activationOnNewMachine,out bool willUseTolerance , out int numberOfPreviousActivations,  out BusinessResult br);

    /// <summary>
    /// Returns the activation key for an install key and also hands back the last licence stream.
    /// </summary>
    public delegate byte[] GetExternalActivationKey(byte[] installKey, out System.IO.Stream lastLicence, out BusinessResult br);
	public delegate System.IO.Stream GetExternalPurchasedLicence(string licenceId, out BusinessResult br);

	/// <summary>
	/// maxLicencesPerCall gives callers the batch size to use for later calls.
	/// </summary>
	public delegate System.Collections.ObjectModel.Collection<int> GetExternalProviderPartnersLicences(string providerClientId, string applicationName, int domainId, out int maxLicencesPerCall, out BusinessResult br);

	public delegate bool IsClientInRedZoneExternal(string clientId, out BusinessResult br);
}
