/*
 * Declares a WCF service contract with two operations; each takes a single request object and
 * returns a single response object, and both use the same request and response types.
 */
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool
{
    [ServiceContract]
    [StandardFaults]
    public interface IReportSowCardDataPoolServiceStreaming : IServiceBase
    {
        /// <summary>
        /// Because both operations share the same request and response types, the operation the
        /// caller invokes, not the payload, decides which result is produced.
        /// </summary>
        [OperationContract]
        ReportSowCardDataPoolResponseData LoadFarrowingBarnSowCardsPaginated(ReportSowCardDataPoolRequestData requestData);

        [OperationContract]
        ReportSowCardDataPoolResponseData LoadLifeHistorySowCardsPaginated(ReportSowCardDataPoolRequestData requestData);
    }
}
