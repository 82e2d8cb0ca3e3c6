using System.ServiceModel;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Reports {
    /// <summary>
    /// Contract for report generation. The report content comes back as a stream, sent using MTOM
    /// encoding. For the stream to work, the binding must use MTOM and streamed transfer. This
    /// contract uses a message-type parameter and response instead of plain arguments.
    /// </summary>
    [ServiceContract()]
    [StandardFaults]
    public interface IReportServiceStreaming : IServiceBase {

        #region LoadReportContents
        /// <summary>
        /// Generation en stream via MTOM des reports.
        /// </summary>
        /// <param name="parameters">Parametres du report.</param>
        /// <returns>Stream du pdf en MTOM</returns>
        [OperationContract()]
        ReportContentStreamResponse LoadReportContents(ReportContentStreamParameter parameters);
        #endregion
    }
}
