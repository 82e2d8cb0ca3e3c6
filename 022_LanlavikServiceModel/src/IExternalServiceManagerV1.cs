/*
 * Declares the WCF contract an application host exposes to third-party applications: the addresses
 * of an application for a configuration type, the public endpoints for a caller's context, the
 * host's own description, its database contexts and the full or local cartography, each wrapped in
 * a SimpleBusinessResult.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.ServiceModel.Configuration;
using Lanlavik.Progiciel.ServiceModel.Contract;
using Lanlavik.ServiceModel.Cartography;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Contrat du gestionnaire de services externes d'un hébergeur d'applications (adresses, endpoints publics, cartographie).
    /// </summary>
    [ServiceContract]
    public interface IExternalServiceManagerV1
    {
        [OperationContract]
        SimpleBusinessResult<Collection<string>> GetAddressesOfTheThirdPartyApplication(string applicationName, ConfigurationTypeV1 configType);

        /// <summary>
        /// The whole caller context travels as one argument: domain, data set, application radical,
        /// language, client and user.
        /// </summary>
        [OperationContract]
        SimpleBusinessResult<Collection<ExternalServiceEndPointV1>> GetExternalEndPointList(ExternalContextV1 externalContext);

        [OperationContract]
        SimpleBusinessResult<ServiceApplicationDescriptionV1> GetApplicationHostInfos();

        [OperationContract]
        SimpleBusinessResult<Collection<DataBaseContextV1>> GetDataBaseContextList();

        [OperationContract]
        SimpleBusinessResult<ExternalServicesCartographyV1> GetFullCartography();

        [OperationContract]
        SimpleBusinessResult<ExternalServicesCartographyV1> GetLocalCartography();
    }
}
