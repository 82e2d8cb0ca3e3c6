/*
 * Declares the WCF contract of the application directory: service hosts register and unregister
 * their description and access points, and callers list the registered hosts of an application or
 * fetch a cartography. Every reply is wrapped in a SimpleBusinessResult, and these operations are
 * added to those inherited from IApplicationDirectoryService.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Cartography;

namespace Lanlavik.ServiceModel.ApplicationDirectory
{
    /// <summary>
    /// Annuaire d'applications : référencement des hébergeurs d'applications et recherche de leurs points d'accès.
    /// </summary>
    [ServiceContract]
    public interface IApplicationDirectoryServiceV1 : IApplicationDirectoryService
    {
        /// <summary>
        /// Registration and unregistration take the same data contract and return only the business
        /// outcome, with no value attached.
        /// </summary>
        [OperationContract]
        SimpleBusinessResult RegisterServiceHostApplication(ServiceHostApplicationInfosV1 infos);

        [OperationContract]
        SimpleBusinessResult UnregisterServiceHostApplication(ServiceHostApplicationInfosV1 infos);

        [OperationContract]
        SimpleBusinessResult<Collection<ServiceHostApplicationInfosV1>> GetRegisteredServiceHostApplications(string applicationName);

        [OperationContract]
        SimpleBusinessResult<Collection<ServiceHostApplicationInfosV1>> GetRegisteredLocalServiceHostApplications(string applicationName);

        [OperationContract]
        SimpleBusinessResult<ExternalServicesCartographyV1> GetFullCartography();

        [OperationContract]
        SimpleBusinessResult<ExternalServicesCartographyV1> GetLocalCartography();
    }
}
