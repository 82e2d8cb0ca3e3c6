/*
 * Request-reply WCF contract that transfers backups in both directions between a local side and
 * the service.
 */
using Lanlavik.Data.Backup;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.Backup
{
    [ServiceContract]
    [StandardFaults]
    public interface IBackupBaseStreamingService
    {
        /// <summary>
        /// Each direction has its own request and response parameter types.
        /// </summary>
        [OperationContract]
        ResponseTransfertFromLocalParameters TransfertBackupFromLocal(RequestTransfertFromLocalParameters requestParameters);

        [OperationContract]
        ResponseTransfertToLocalParameters TransfertBackupToLocal(RequestTransfertToLocalParameters requestParameters);
    }
}
