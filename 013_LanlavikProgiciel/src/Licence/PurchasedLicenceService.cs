/*
 * Answers licence requests by handing each one to PurchasedLicenceProvider and packing what comes
 * back into a response object. Every operation forwards fields from its parameters object and
 * always passes callExternalServer true, the matching PurchasedLicenceServiceHelper delegate as
 * externalServerCall, and a null externalServerWrapper. The provider's return value, its out
 * values and its BusinessResult are copied into the response, with the result always going to Br.
 * No state lives between calls, so the operations can be called in any order.
 */
namespace Lanlavik.Progiciel.Licence
{
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Implements IPurchasedLicenceService on top of ServiceBase and declares no fields, so every
    /// call builds and returns a new response.
    /// </summary>
    public class PurchasedLicenceService : ServiceBase, IPurchasedLicenceService
    {
        /// <summary>
        /// Returns the stream the provider gives for one licence id, together with the provider's
        /// business result. The stream and the result are not checked here, so an empty or failed
        /// lookup reaches the caller exactly as the provider left it.
        /// </summary>
        public GetPurchasedLicenceResponse GetLicence(GetPurchasedLicenceParameters getPurchasedLicenceParameters)
        {
            BusinessResult purchasedLicenceDataRetrievalBusinessResult;

            var getPurchasedLicenceResponse = new GetPurchasedLicenceResponse();

            // C# requires the provider to assign the out BusinessResult before it returns, so the
            // local holds a value when it is read on the next statement.
            getPurchasedLicenceResponse.Stream = PurchasedLicenceProvider.GetPurchasedLicence(getPurchasedLicenceParameters.LicenceId,
                                                                                              callExternalServer: true,
                                                                                              externalServerCall: PurchasedLicenceServiceHelper.GetExternalPurchasedLicenceDirectly,
                                                                                              externalServerWrapper: null,
                                                                                              businessResult: out purchasedLicenceDataRetrievalBusinessResult);
            getPurchasedLicenceResponse.Br = purchasedLicenceDataRetrievalBusinessResult;

            return getPurchasedLicenceResponse;
        }

        /// <summary>
        /// Forwards the licence id and the machine hash and reports four outcomes at once: whether
        /// activation is allowed, whether this is a new machine, whether tolerance would be used,
        /// and how many activations came before.
        /// </summary>
        public CheckRemainingActivableMachineResponse CheckRemainingActivableMachine(CheckRemainingActivableMachineParameters parameters)
        {
            BusinessResult purchasedLicenceDataRetrievalBusinessResult;
            bool isActivationOnANewMachine;
            bool willUseTolerance;
            int numberOfPreviousActivations;

            // An object initializer assigns its members in the order they are written.
            // CanActivateLicence therefore runs the provider call first, and the out locals it
            // fills are already set when Br and the three later members read them.
            var response = new CheckRemainingActivableMachineResponse
                               {
                                   CanActivateLicence =
                                       PurchasedLicenceProvider.CheckExternalRemainingActivableMachine(
                                           parameters.LicenceId, parameters.MachineHash, callExternalServer: true,
                                           externalServerCall:
                                               PurchasedLicenceServiceHelper.CheckExternalRemainingActivableMachineDirectly,
                                           externalServerWrapper: null,
                                           isActivationOnANewMachine: out isActivationOnANewMachine,
                                           willUseTolerance: out willUseTolerance,
                                           numberOfPreviousActivations: out numberOfPreviousActivations,
                                           businessResult: out purchasedLicenceDataRetrievalBusinessResult),
                                   Br = purchasedLicenceDataRetrievalBusinessResult,
                                   IsActivationOnANewMachine = isActivationOnANewMachine,
                                   WillUseTolerance = willUseTolerance,
                                   NumberOfPreviousActivations = numberOfPreviousActivations
                               };
            return response;
        }

        /// <summary>
        /// Turns an install key into an activation key. The provider's return value becomes
        /// ActivationKey, and a stream comes back separately through the key out parameter.
        /// </summary>
        public GetActivationKeyResponse GetActivationKey(GetActivationKeyParameters parameters)
        {
            BusinessResult purchasedLicenceDataRetrievalBusinessResult;
            System.IO.Stream stream;

            var getActivationKeyResponse = new GetActivationKeyResponse();
            // The out stream and the business result are collected in locals first and then copied
            // into the response below.
            getActivationKeyResponse.ActivationKey = PurchasedLicenceProvider.GetActivationKey(parameters.InstallKey,
                                                                                               callExternalServer: true,
                                                                                               externalServerCall: PurchasedLicenceServiceHelper.GetExternalActivationKeyDirectly,
                                                                                               externalServerWrapper: null,
                                                                                               key: out stream,
                                                                                               businessResult: out purchasedLicenceDataRetrievalBusinessResult);
            getActivationKeyResponse.Br = purchasedLicenceDataRetrievalBusinessResult;
            getActivationKeyResponse.Stream = stream;

            return getActivationKeyResponse;
        }

        /// <summary>
        /// Lists the licences of a provider's partners for one provider client, application name
        /// and domain id, and passes on the per-call maximum that the provider reports.
        /// </summary>
        public GetProviderPartnersLicencesResponse GetProviderPartnersLicences(GetProviderPartnersLicencesParameters getGetProviderPartnersLicencesParameters)
        {
            BusinessResult businessResult;
            var getProviderPartnersLicencesResponse = new GetProviderPartnersLicencesResponse();
            // This zero is always overwritten, because the provider must assign its
            // maxLicencesPerCall out parameter.
            int maxLicencesPerCall = 0;
            var licences = PurchasedLicenceProvider.GetProviderPartnersLicences(
                providerClientId: getGetProviderPartnersLicencesParameters.ProviderClientId,
                applicationName: getGetProviderPartnersLicencesParameters.ApplicationName,
                domainId: getGetProviderPartnersLicencesParameters.DomainId,
                callExternalServer: true,
                externalServerCall: PurchasedLicenceServiceHelper.GetProviderPartnersLicencesDirectly,
                externalServerWrapper: null,
                maxLicencesPerCall: out maxLicencesPerCall,
                businessResult: out businessResult);
            // The whole result from the provider goes to the response's Add in a single call. The
            // response type decides how it is stored.
            getProviderPartnersLicencesResponse.Add(licences);
            getProviderPartnersLicencesResponse.MaxLicencesPerCall = maxLicencesPerCall;
            getProviderPartnersLicencesResponse.Br = businessResult;
            return getProviderPartnersLicencesResponse;
        }

        /// <summary>
        /// Works like GetLicence but for several ids at once: the id collection from the parameters
        /// is passed on unchanged and a single stream comes back.
        /// </summary>
        public GetLicencesResponse GetLicences(GetLicencesParameters getLicencesParameters)
        {
            BusinessResult purchasedLicenceDataRetrievalBusinessResult;

            var getPurchasedLicenceResponse = new GetLicencesResponse();

            getPurchasedLicenceResponse.Stream = PurchasedLicenceProvider.GetLicences(getLicencesParameters.LicenceIds,
                                                                                          callExternalServer: true,
                                                                                          externalServerCall: PurchasedLicenceServiceHelper.GetLicencesDirectly,
                                                                                          externalServerWrapper: null,
                                                                                          businessResult: out purchasedLicenceDataRetrievalBusinessResult);
            getPurchasedLicenceResponse.Br = purchasedLicenceDataRetrievalBusinessResult;

            return getPurchasedLicenceResponse;
        }

        public IsClientInRedZoneResponse IsClientInRedZone(IsClientInRedZoneParameters isClientInRedZoneParameters)
        {

            BusinessResult businessResult;
            // The provider's yes/no answer is kept in a local so that it and the business result
            // can be placed into the response together.
            bool inRedZone = PurchasedLicenceProvider.IsClientInRedZone(
                isClientInRedZoneParameters.ClientId,
                callExternalServer: true,
                externalServerCall: PurchasedLicenceServiceHelper.IsClientInRedZoneDirectly,
                externalServerWrapper: null,
                businessResult: out businessResult);

            var response = new IsClientInRedZoneResponse
            {
                Br = businessResult,
                InRedZone = inRedZone
            };

            return response;
        }
    }
}
