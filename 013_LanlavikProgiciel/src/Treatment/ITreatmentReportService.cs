using System.ServiceModel;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Treatment
{
    /// <summary>
    /// Service des comptes rendus de traitement.
    /// </summary>
    [ServiceContract]
    public interface ITreatmentReportService
    {
        /// <summary>
        /// Charge les informations des traitements passés en paramètre
        /// </summary>
        [OperationContract]
        StreamResponse Load(TreatmentReportParameters treatmentReportParameter);
    }
}
