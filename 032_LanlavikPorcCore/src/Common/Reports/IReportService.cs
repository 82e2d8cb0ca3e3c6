/*
 * Declares a WCF contract that loads reports for a POContext and ReportFunctionalityId, saves
 * report parameters, and loads, saves and deletes a per-user printer settings string.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Reports
{
    [StandardFaults]
    [ServiceContract]
    public interface IReportService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<Report>> LoadReports(POContext poContext, ReportFunctionalityId reportFunctionalityId);

        /// <summary>
        /// levelId is nullable and paired with a SaveLevel, so a parameter can be saved at a level
        /// without a specific id.
        /// </summary>
        [OperationContract]
        BusinessResult SaveReportParameter(ReportParameterDetail reportParameterDetail, Guid reportId, SaveLevel level, Guid? levelId);

        [OperationContract]
        BusinessResult<string> LoadPrinterSettings(Guid userId);

        [OperationContract]
        BusinessResult SavePrinterSettings(Guid userId, string printerSettings);

        [OperationContract]
        BusinessResult DeletePrinterSettings(Guid userId);
    }
}
