using System.ServiceModel;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Treatment
{
    /// <summary>
    /// Service des comptes rendus de traitement.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITreatmentReportService
    {
        /// <summary>
        /// Charge les informations des traitements passés en paramètre
        /// </summary>
        [OperationContract]
        StreamResponse Load(TreatmentReportParameters treatmentReportParameter);
    }
}
