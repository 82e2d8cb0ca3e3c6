/*
 * WCF contract with one operation, a void export task keyed by task and task-queue ids.
 */
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Specific.TopigsSesame
{
    [ServiceContract]
    [StandardFaults]
    public interface IExportTopigsSesameService : IServiceBase
    {
        [OperationContract]
        void ExportDataTask(Guid taskId, Guid taskQueueId, bool isTestEnvironment);
    }
}
