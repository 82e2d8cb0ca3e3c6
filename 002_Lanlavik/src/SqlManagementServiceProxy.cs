using Lanlavik.ServiceModel;

namespace Lanlavik {
    /// <summary>
    /// The SQL management WCF service proxy
    /// </summary>
    public class SqlManagementServiceProxy : ServiceProviderHelper<ISqlManagementService> {
    }
}
