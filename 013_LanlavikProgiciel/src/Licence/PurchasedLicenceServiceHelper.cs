/*
 * Offers each licensing call in two forms with the same shape. A Directly method calls a new
 * LicensingServerClient. A ThroughServiceLayer method sends a parameters object to the
 * IPurchasedLicenceService instance from ServiceProviderHelper, then copies the response fields to
 * its return value and out parameters. Both forms take the same arguments and outputs, so either
 * can be called with the same variables. businessResult is never null: the direct form always
 * gives a new empty result, and the service form uses the response's Br, or a new result when Br
 * is null.
 */
using System.Collections.ObjectModel;
using System.IO;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Stubs.LicensingServer;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Appels des licences achetées pour PurchasedLicenceProvider : directement au serveur de licences
    /// (<c>...Directly</c>), ou par le service IPurchasedLicenceService du serveur d'application
    /// (<c>...ThroughServiceLayer</c>).
    /// </summary>
    public static class PurchasedLicenceServiceHelper
    {
        /// <summary>Licence achetée, au serveur de licences.</summary>
        public static Stream GetExternalPurchasedLicenceDirectly(string licenceId, out BusinessResult businessResult)
        {
            // The result is always empty here; the client's answer is carried only by the return
            // value.
            businessResult = new BusinessResult();
            return new LicensingServerClient().GetPurchasedLicence(licenceId);
        }

        /// <summary>Licence achetée, par la couche de services.</summary>
        public static Stream GetExternalPurchasedLicenceThroughServiceLayer(string licenceId, out BusinessResult businessResult)
        {
            // The id travels inside a parameters object, and the licence content comes back as the
            // response's Stream.
            GetPurchasedLicenceResponse response = ServiceProviderHelper<IPurchasedLicenceService>.Instance.GetLicence(new GetPurchasedLicenceParameters { LicenceId = licenceId });
            // A response without Br still yields a result, so callers can read businessResult
            // without a null check.
            businessResult = response.Br ?? new BusinessResult();
            return response.Stream;
        }

        /// <summary>Zone rouge d'un client, au serveur de licences.</summary>
        public static bool IsClientInRedZoneDirectly(string clientId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return new LicensingServerClient().IsClientInRedZone(clientId);
        }

        /// <summary>Zone rouge d'un client, par la couche de services.</summary>
        public static bool IsClientInRedZoneThroughServiceLayer(string clientId, out BusinessResult businessResult)
        {
            // Whatever Br holds reaches the caller as businessResult, and InRedZone becomes the
            // return value.
            IsClientInRedZoneResponse response = ServiceProviderHelper<IPurchasedLicenceService>.Instance.IsClientInRedZone(new IsClientInRedZoneParameters { ClientId = clientId });
            businessResult = response.Br ?? new BusinessResult();
            return response.InRedZone;
        }

        /// <summary>Clé d'activation, au serveur de licences.</summary>
        public static byte[] GetExternalActivationKeyDirectly(byte[] installKey, out Stream key, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The client returns the activation key bytes and fills the key stream through its own
            // out parameter, which is passed straight through.
            return new LicensingServerClient().GetActivationKey(installKey, out key);
        }

        /// <summary>Clé d'activation, par la couche de services.</summary>
        public static byte[] GetExternalActivationKeyThroughServiceLayer(byte[] installKey, out Stream key, out BusinessResult businessResult)
        {
            GetActivationKeyResponse response = ServiceProviderHelper<IPurchasedLicenceService>.Instance.GetActivationKey(new GetActivationKeyParameters { InstallKey = installKey });
            businessResult = response.Br ?? new BusinessResult();
            // Same split as the direct form: Stream goes to key and ActivationKey is returned.
            key = response.Stream;
            return response.ActivationKey;
        }

        /// <summary>Postes encore activables, au serveur de licences.</summary>
        public static bool CheckExternalRemainingActivableMachineDirectly(string licenceId, byte[] machineHash, out bool isActivationOnANewMachine,
            out bool willUseTolerance, out int numberOfPreviousActivations, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The three out values come straight from the client, and the client's bool is
            // returned as is.
            return new LicensingServerClient().CheckRemainingActivableMachine(licenceId, machineHash, out isActivationOnANewMachine, out willUseTolerance, out numberOfPreviousActivations);
        }

        /// <summary>Postes encore activables, par la couche de services.</summary>
        public static bool CheckExternalRemainingActivableMachineThroughServiceLayer(string licenceId, byte[] machineHash, out bool isActivationOnANewMachine,
            out bool willUseTolerance, out int numberOfPreviousActivations, out BusinessResult businessResult)
        {
            // Each response field maps to the out parameter of the same name, and
            // CanActivateLicence is what the method returns.
            CheckRemainingActivableMachineResponse response = ServiceProviderHelper<IPurchasedLicenceService>.Instance.CheckRemainingActivableMachine(
                new CheckRemainingActivableMachineParameters { LicenceId = licenceId, MachineHash = machineHash });
            businessResult = response.Br ?? new BusinessResult();
            isActivationOnANewMachine = response.IsActivationOnANewMachine;
            willUseTolerance = response.WillUseTolerance;
            numberOfPreviousActivations = response.NumberOfPreviousActivations;
            return response.CanActivateLicence;
        }

        /// <summary>Licences des partenaires d'un fournisseur, au serveur de licences.</summary>
        public static Collection<int> GetProviderPartnersLicencesDirectly(string providerClientId, string applicationName, int domainId,
            out int maxLicencesPerCall, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // maxLicencesPerCall is filled by the client, and the method returns the licence ids
            // as a Collection<int>.
            return new LicensingServerClient().GetProviderPartnersLicences(providerClientId, applicationName, domainId, out maxLicencesPerCall);
        }

        /// <summary>Licences des partenaires d'un fournisseur, par la couche de services.</summary>
        public static Collection<int> GetProviderPartnersLicencesThroughServiceLayer(string providerClientId, string applicationName, int domainId,
            out int maxLicencesPerCall, out BusinessResult businessResult)
        {
            // The provider id, application name and domain id travel in one parameters object;
            // LicenceIds and MaxLicencesPerCall come back on the response.
            GetProviderPartnersLicencesResponse response = ServiceProviderHelper<IPurchasedLicenceService>.Instance.GetProviderPartnersLicences(
                new GetProviderPartnersLicencesParameters { ProviderClientId = providerClientId, ApplicationName = applicationName, DomainId = domainId });
            businessResult = response.Br ?? new BusinessResult();
            maxLicencesPerCall = response.MaxLicencesPerCall;
            return response.LicenceIds;
        }

        /// <summary>Plusieurs licences, au serveur de licences.</summary>
        public static Stream GetLicencesDirectly(Collection<int> licenceIds, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The whole id collection goes out in one call and the licences come back as one
            // stream.
            return new LicensingServerClient().GetLicences(licenceIds);
        }

        /// <summary>Plusieurs licences, par la couche de services.</summary>
        public static Stream GetLicencesThroughServiceLayer(Collection<int> licenceIds, out BusinessResult businessResult)
        {
            // Same as the direct form, with the ids wrapped in a parameters object and the stream
            // read from the response.
            GetLicencesResponse response = ServiceProviderHelper<IPurchasedLicenceService>.Instance.GetLicences(new GetLicencesParameters { LicenceIds = licenceIds });
            businessResult = response.Br ?? new BusinessResult();
            return response.Stream;
        }
    }
}
