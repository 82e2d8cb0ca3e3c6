/*
 * Splits export operations across two WCF contracts. IExportDataServiceStreaming handles the data
 * load through its own request and response types. IExportDataService looks up repository export
 * data, updates the export history, and deletes data or reads error data for an export id.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Common.ExportDatas
{
    [StandardFaults]
    [ServiceContract]
    public interface IExportDataServiceStreaming : IServiceBase
    {
        [OperationContract]
        ExportDataLoadResponse LoadData(ExportDataLoadParameter parameter);
    }

    [StandardFaults]
    [ServiceContract]
    public interface IExportDataService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<RepositoryExportData>> LoadRepositoryExportDatas(List<Guid> repositoryIds);

        /// <summary>
        /// startPeriodDate and endPeriodDate are nullable, so a history update can be sent without
        /// a period, while lastExportDate is always required.
        /// </summary>
        [OperationContract]
        BusinessResult UpdateLastExportDataHistory(RepositoryConceptEntityKey exportKey, List<Guid> conceptIds,
            DateTime lastExportDate, DateTime? startPeriodDate, DateTime? endPeriodDate);
        
        [OperationContract]
        BusinessResult DeleteData(Guid exportId);

        [OperationContract]
        BusinessResult<string> LoadErrorData(Guid exportId);
    }
}
