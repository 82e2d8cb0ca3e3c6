// Stands in for the contract of the local maintenance service's Windows-services controller (a host
// these machines lack), which the patch installer (012: ServiceControllerHelper) calls over net.pipe to
// start and stop services it may not control itself. Nothing listens here: a call ends in the WCF
// fault of a missing endpoint.
using System.ServiceModel;

namespace Lanlavik.MaintenanceService
{
    [ServiceContract]
    public interface IWindowsServicesControllerServiceV1
    {
        [OperationContract]
        void StartService(string name);

        [OperationContract]
        void StopService(string name);
    }
}
