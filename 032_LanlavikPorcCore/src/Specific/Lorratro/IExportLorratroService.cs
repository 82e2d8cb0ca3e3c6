/*
 * WCF contract for Lorratro exports: a queued export task, an export of pregnant sow numbers, and
 * loading those numbers for an export date.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Specific.Lorratro
{
    [ServiceContract]
    [StandardFaults]
    public interface IExportLorratroService : IServiceBase
    {
        /// <summary>
        /// Though it returns nothing, the operation is two-way, so the caller waits until it ends
        /// and receives any fault.
        /// </summary>
        [OperationContract]
        void ExportDataTask(Guid taskId, Guid taskQueueId, bool isTestEnvironment);

        [OperationContract]
        BusinessResult ExportPregnantSowNumbers(bool isTestEnvironment);

        [OperationContract]
        BusinessResult<List<ExportLorratroSite>> LoadPregnantSowNumbers(LorratroPartnershipStaticParameter parameters, DateTime exportDate);
    }
}
