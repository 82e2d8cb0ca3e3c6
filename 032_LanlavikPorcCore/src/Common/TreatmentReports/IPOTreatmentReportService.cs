/*
 * Declares a WCF contract for treatment reports. CreateTreatmentReport returns a Guid id, and
 * EndTreatmentReport takes such an id with the POTreatmentType and a TreatmentState from
 * Progiciel.Data.Treatment.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.TreatmentReports
{
    [StandardFaults]
    [ServiceContract]
    public interface IPOTreatmentReportService : IServiceBase
    {
        [OperationContract]
        BusinessResult<Guid> CreateTreatmentReport(string userName, string computerName, string treatmentReportTitle, POTreatmentType treatmentType);

        [OperationContract]
        BusinessResult EndTreatmentReport(Guid treatmentReportId, POTreatmentType treatmentType, Progiciel.Data.Treatment.TreatmentState treatmentState);
    }
}
