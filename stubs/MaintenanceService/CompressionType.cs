// Stands in for the maintenance service's copy of the WCF compression settings, used by the patch
// installer (012: ServiceControllerHelper) to talk to that service.
namespace Lanlavik.MaintenanceService.CopiedServiceModel
{
    public enum CompressionType
    {
        Deflate
    }
}
