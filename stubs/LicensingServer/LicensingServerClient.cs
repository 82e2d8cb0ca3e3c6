// Stands in for the client of the licensing server's web service (purchased licences, activation keys,
// activable machines, provider partners' licences, red-zone billing check) that PurchasedLicenceServiceHelper
// (013) calls directly. These machines have no licensing server: every call is refused, as an unreachable
// server is, so no licence, key or activation is ever handed out and a red-zone check never answers "paid".
using System.Collections.ObjectModel;
using System.IO;
using System.Net;

namespace Lanlavik.Stubs.LicensingServer
{
    /// <summary>
    /// Client of the licensing server: refuses every call.
    /// </summary>
    public class LicensingServerClient
    {
        private static WebException Refused()
        {
            return new WebException("The licensing server is not reachable from this machine.", WebExceptionStatus.ConnectFailure);
        }

        /// <summary>Licence bought under a licence number: refused.</summary>
        public Stream GetPurchasedLicence(string licenceId)
        {
            throw Refused();
        }

        /// <summary>Whether a client has unpaid invoices: refused.</summary>
        public bool IsClientInRedZone(string clientId)
        {
            throw Refused();
        }

        /// <summary>Activation key of an install key: refused.</summary>
        public byte[] GetActivationKey(byte[] installKey, out Stream licence)
        {
            throw Refused();
        }

        /// <summary>Whether a licence can still be activated on a machine: refused.</summary>
        public bool CheckRemainingActivableMachine(string licenceId, byte[] machineHash, out bool isActivationOnANewMachine, out bool willUseTolerance, out int numberOfPreviousActivations)
        {
            throw Refused();
        }

        /// <summary>Licence numbers of a provider's partners: refused.</summary>
        public Collection<int> GetProviderPartnersLicences(string providerClientId, string applicationName, int domainId, out int maxLicencesPerCall)
        {
            throw Refused();
        }

        /// <summary>Several licences in one stream: refused.</summary>
        public Stream GetLicences(Collection<int> licenceIds)
        {
            throw Refused();
        }
    }
}
