using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Service des licences achetées : relaie vers le serveur de licences les demandes des postes clients
    /// qui ne s'y connectent pas eux-mêmes.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPurchasedLicenceService
    {
        /// <summary>
        /// Obtient la licence achetée sous un numéro.
        /// </summary>
        [OperationContract]
        GetPurchasedLicenceResponse GetLicence(GetPurchasedLicenceParameters getPurchasedLicenceParameters);

        /// <summary>
        /// Indique si la licence peut encore être activée sur un poste.
        /// </summary>
        [OperationContract]
        CheckRemainingActivableMachineResponse CheckRemainingActivableMachine(CheckRemainingActivableMachineParameters parameters);

        /// <summary>
        /// Obtient la clé d'activation d'une clé d'installation.
        /// </summary>
        [OperationContract]
        GetActivationKeyResponse GetActivationKey(GetActivationKeyParameters parameters);

        /// <summary>
        /// Obtient les numéros des licences des partenaires d'un fournisseur.
        /// </summary>
        [OperationContract]
        GetProviderPartnersLicencesResponse GetProviderPartnersLicences(GetProviderPartnersLicencesParameters getGetProviderPartnersLicencesParameters);

        /// <summary>
        /// Obtient plusieurs licences en un flux.
        /// </summary>
        [OperationContract]
        GetLicencesResponse GetLicences(GetLicencesParameters getLicencesParameters);

        /// <summary>
        /// Indique si un client a des factures impayées.
        /// </summary>
        [OperationContract]
        IsClientInRedZoneResponse IsClientInRedZone(IsClientInRedZoneParameters isClientInRedZoneParameters);
    }
}
