using System.Collections.ObjectModel;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Deployment;
using Lanlavik.UpdaterService.UpdateManager.Data;

namespace Lanlavik.UpdaterService.UpdateManager
{
    /// <summary>
    /// Contract of the download (update) server that the updater asks for the updates of its applications.
    /// </summary>
    [ServiceContract]
    public interface IUpdateServiceV1
    {
        /// <summary>
        /// The updates available for the application described by the parameters.
        /// </summary>
        [OperationContract]
        SimpleBusinessResult<UpdateDescriptionV1Collection> GetUpdates(AuthenticationHeaderV1 header, GetUpdatesParametersV1 parameters);

        /// <summary>
        /// The packages of the given update (or package) identifiers, as the server currently describes them.
        /// </summary>
        [OperationContract]
        SimpleBusinessResult<Collection<PackageUpdateV1>> GetUpdatePackagesInfos(AuthenticationHeaderV1 header, Collection<string> updateIds);

        /// <summary>
        /// Reports an error met while installing the update of the given transaction.
        /// </summary>
        [OperationContract]
        SimpleBusinessResult Notify(AuthenticationHeaderV1 header, string transactionId, string message, int errorCode);
    }
}
