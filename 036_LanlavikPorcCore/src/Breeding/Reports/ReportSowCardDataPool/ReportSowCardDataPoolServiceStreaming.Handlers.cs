using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Reports.Iterations;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool
{
    /// <summary>
    /// The iteration-data, occurrence-style and timeout handlers that LoadFarrowingBarnSowCardsPaginated attaches to
    /// its document request.
    /// </summary>
    public partial class ReportSowCardDataPoolServiceStreaming : ServiceBase, IReportSowCardDataPoolServiceStreaming
    {
        /// <summary>
        /// Name of the sows' iteration in the sow card layouts; its fields are named "IT_SOW_" and the column of
        /// <see cref="ReportIterationSow"/> they show (as the other iterations of the reports: "IT_" iteration "_" column).
        /// </summary>
        private const string SowIterationName = "SOW";

        /// <summary>
        /// The sows' iteration: one occurrence per sow of the request's context (the sow sheet DAL's report view of each
        /// sow present in the production unit). The other iterations of the layouts get no data here (no occurrence).
        /// </summary>
        private void requestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            if (e.Iteration.Name != SowIterationName)
            {
                return;
            }

            BusinessResult<List<ReportIterationSow>> sowsResult = SowSheetDal.LoadReportIterationSows(ServiceContext.Current.DomainId, _productionUnitId, _context.SowIds);
            e.BusinessResult.Merge(sowsResult);
            if (!sowsResult.IsSuccess)
            {
                return;
            }

            string fieldPrefix = "IT_" + SowIterationName + "_";
            foreach (var field in e.Iteration.Fields)
            {
                if (field.Name.StartsWith(fieldPrefix, System.StringComparison.OrdinalIgnoreCase))
                {
                    field.DataColumnName = field.Name.Substring(fieldPrefix.Length);
                }
            }

            e.DataSource = new ListDataReader<ReportIterationSow>(sowsResult.Value);
        }

        /// <summary>
        /// Occurrence styles: the sow cards give none of their own (the styles of <see cref="requestBehavior_NeedGraphicStyle"/>
        /// are named by the layouts' fields), so each occurrence keeps its layout's styles.
        /// </summary>
        private void requestBehavior_NeedGraphicStyleForOccurrenceFieldData(object sender, NeedGraphicStyleForOccurrenceFieldDataEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// A page of sow cards is made within the request's time: past it, the request breaks and hands back the
        /// context of the sows, from which the viewer asks for the next page.
        /// </summary>
        private void documentRequest_DataTimeout(object sender, DataTimeoutEventArgs e)
        {
            e.Context = _context;
            e.Action = DataTimeoutAction.Break;
        }
    }
}
