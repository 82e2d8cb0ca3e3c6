using System;
using System.Collections.ObjectModel;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Data.Internal;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>Appel du serveur de licences : licence achetée.</summary>
    public delegate Stream GetPurchasedLicenceCall(string licenceId, out BusinessResult businessResult);

    /// <summary>Appel du serveur de licences : client en zone rouge (factures impayées).</summary>
    public delegate bool IsClientInRedZoneCall(string clientId, out BusinessResult businessResult);

    /// <summary>Appel du serveur de licences : clé d'activation d'une clé d'installation.</summary>
    public delegate byte[] GetActivationKeyCall(byte[] installKey, out Stream key, out BusinessResult businessResult);

    /// <summary>Appel du serveur de licences : postes encore activables.</summary>
    public delegate bool CheckRemainingActivableMachineCall(string licenceId, byte[] machineHash, out bool isActivationOnANewMachine,
        out bool willUseTolerance, out int numberOfPreviousActivations, out BusinessResult businessResult);

    /// <summary>Appel du serveur de licences : licences des partenaires d'un fournisseur.</summary>
    public delegate Collection<int> GetProviderPartnersLicencesCall(string providerClientId, string applicationName, int domainId,
        out int maxLicencesPerCall, out BusinessResult businessResult);

    /// <summary>Appel du serveur de licences : plusieurs licences en un flux.</summary>
    public delegate Stream GetLicencesCall(Collection<int> licenceIds, out BusinessResult businessResult);

    /// <summary>
    /// Accès aux licences achetées : soit directement au serveur de licences (<c>callExternalServer</c>),
    /// soit par la couche de services (<c>externalServerWrapper</c>). Une erreur d'appel devient une violation ;
    /// sans réponse, un client est tenu pour être en zone rouge et aucune machine n'est activable.
    /// </summary>
    public static class PurchasedLicenceProvider
    {
        private static T Call<T>(bool callExternalServer, T externalServerCall, T externalServerWrapper, out BusinessResult businessResult)
            where T : class
        {
            T call = callExternalServer ? externalServerCall : externalServerWrapper;
            businessResult = new BusinessResult();
            if (call == null)
            {
                businessResult.AddError(FrameworkBusinessErrorKinds.ProtectionRef.LicenceNotFound, ResourceTypes.Framework, "Licence.Licence.LicenceServerUnavailable");
            }
            return call;
        }

        private static void AddCallError(BusinessResult businessResult, Exception exception)
        {
            businessResult.AddError(FrameworkBusinessErrorKinds.ProtectionRef.LicenceNotFound, ResourceTypes.Framework, "Licence.Licence.LicenceServerUnavailable", exception.Message);
        }

        /// <summary>
        /// Retourne le flux de la licence achetée <paramref name="licenceId"/> (null en cas d'échec).
        /// </summary>
        public static Stream GetPurchasedLicence(string licenceId, bool callExternalServer, GetPurchasedLicenceCall externalServerCall,
            GetPurchasedLicenceCall externalServerWrapper, out BusinessResult businessResult)
        {
            GetPurchasedLicenceCall call = Call(callExternalServer, externalServerCall, externalServerWrapper, out businessResult);
            if (call == null)
                return null;
            try
            {
                BusinessResult callResult;
                Stream licence = call(licenceId, out callResult);
                businessResult.Merge(callResult);
                return businessResult.IsSuccess ? licence : null;
            }
            catch (Exception exception)
            {
                AddCallError(businessResult, exception);
                return null;
            }
        }

        /// <summary>
        /// Indique si le client est en zone rouge ; sans réponse du serveur, il l'est.
        /// </summary>
        public static bool IsClientInRedZone(string clientId, bool callExternalServer, IsClientInRedZoneCall externalServerCall,
            IsClientInRedZoneCall externalServerWrapper, out BusinessResult businessResult)
        {
            IsClientInRedZoneCall call = Call(callExternalServer, externalServerCall, externalServerWrapper, out businessResult);
            if (call == null)
                return true;
            try
            {
                BusinessResult callResult;
                bool inRedZone = call(clientId, out callResult);
                businessResult.Merge(callResult);
                return inRedZone || !businessResult.IsSuccess;
            }
            catch (Exception exception)
            {
                AddCallError(businessResult, exception);
                return true;
            }
        }

        /// <summary>
        /// Retourne la clé d'activation d'une clé d'installation, et la licence à réinstaller s'il y en a une.
        /// </summary>
        public static byte[] GetActivationKey(byte[] installKey, bool callExternalServer, GetActivationKeyCall externalServerCall,
            GetActivationKeyCall externalServerWrapper, out Stream key, out BusinessResult businessResult)
        {
            key = null;
            GetActivationKeyCall call = Call(callExternalServer, externalServerCall, externalServerWrapper, out businessResult);
            if (call == null)
                return null;
            try
            {
                BusinessResult callResult;
                byte[] activationKey = call(installKey, out key, out callResult);
                businessResult.Merge(callResult);
                return businessResult.IsSuccess ? activationKey : null;
            }
            catch (Exception exception)
            {
                AddCallError(businessResult, exception);
                key = null;
                return null;
            }
        }

        /// <summary>
        /// Indique si la licence peut encore être activée sur la machine <paramref name="machineHash"/>.
        /// </summary>
        public static bool CheckExternalRemainingActivableMachine(string licenceId, byte[] machineHash, bool callExternalServer,
            CheckRemainingActivableMachineCall externalServerCall, CheckRemainingActivableMachineCall externalServerWrapper,
            out bool isActivationOnANewMachine, out bool willUseTolerance, out int numberOfPreviousActivations, out BusinessResult businessResult)
        {
            isActivationOnANewMachine = false;
            willUseTolerance = false;
            numberOfPreviousActivations = 0;
            CheckRemainingActivableMachineCall call = Call(callExternalServer, externalServerCall, externalServerWrapper, out businessResult);
            if (call == null)
                return false;
            try
            {
                BusinessResult callResult;
                bool canActivate = call(licenceId, machineHash, out isActivationOnANewMachine, out willUseTolerance, out numberOfPreviousActivations, out callResult);
                businessResult.Merge(callResult);
                return canActivate && businessResult.IsSuccess;
            }
            catch (Exception exception)
            {
                AddCallError(businessResult, exception);
                return false;
            }
        }

        /// <summary>
        /// Retourne les numéros des licences des partenaires d'un fournisseur et le nombre à demander par appel.
        /// </summary>
        public static Collection<int> GetProviderPartnersLicences(string providerClientId, string applicationName, int domainId, bool callExternalServer,
            GetProviderPartnersLicencesCall externalServerCall, GetProviderPartnersLicencesCall externalServerWrapper,
            out int maxLicencesPerCall, out BusinessResult businessResult)
        {
            maxLicencesPerCall = 0;
            GetProviderPartnersLicencesCall call = Call(callExternalServer, externalServerCall, externalServerWrapper, out businessResult);
            if (call == null)
                return new Collection<int>();
            try
            {
                BusinessResult callResult;
                Collection<int> licences = call(providerClientId, applicationName, domainId, out maxLicencesPerCall, out callResult);
                businessResult.Merge(callResult);
                return licences ?? new Collection<int>();
            }
            catch (Exception exception)
            {
                AddCallError(businessResult, exception);
                return new Collection<int>();
            }
        }

        /// <summary>
        /// Retourne les licences <paramref name="licenceIds"/> en un flux (null en cas d'échec).
        /// </summary>
        public static Stream GetLicences(Collection<int> licenceIds, bool callExternalServer, GetLicencesCall externalServerCall,
            GetLicencesCall externalServerWrapper, out BusinessResult businessResult)
        {
            GetLicencesCall call = Call(callExternalServer, externalServerCall, externalServerWrapper, out businessResult);
            if (call == null)
                return null;
            try
            {
                BusinessResult callResult;
                Stream licences = call(licenceIds, out callResult);
                businessResult.Merge(callResult);
                return businessResult.IsSuccess ? licences : null;
            }
            catch (Exception exception)
            {
                AddCallError(businessResult, exception);
                return null;
            }
        }
    }
}
