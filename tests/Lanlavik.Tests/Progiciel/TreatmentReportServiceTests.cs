/*
 * Runs the treatment report service in process with an empty list of reports, and checks that the
 * call succeeds and that its stream holds a serialized response whose report list is empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// Treatment reports loaded through the in-process service path: the answer always comes as a readable stream.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class TreatmentReportServiceTests
    {
        [Fact]
        public void LoadOfNoReportAnswersAnEmptyReadableList()
        {
            // The service lookup and the call stay inside this using block, so the PorcServices
            // instance is disposed when the test ends.
            using (new PorcServices(typeof(TreatmentReportService)))
            {
                ITreatmentReportService service = ServiceProvider.Instance.GetService<ITreatmentReportService>();

                StreamResponse response = service.Load(new TreatmentReportParameters { TreatmentReports = new List<TreatmentReport>() });

                Assert.True(response.Br.IsSuccess);
                // The stream is read back with a DataContractSerializer of
                // TreatmentReportResponse, so the payload must be a data contract serialization of
                // that type. An empty input must still give an empty list rather than null, since
                // Assert.Empty fails on null.
                var read = (TreatmentReportResponse)new DataContractSerializer(typeof(TreatmentReportResponse)).ReadObject(response.Stream);
                Assert.Empty(read.TreatmentReports);
            }
        }
    }
}
