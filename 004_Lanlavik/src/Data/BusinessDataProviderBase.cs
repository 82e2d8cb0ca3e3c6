using Lanlavik.ComponentModel;

namespace Lanlavik.Data
{
    /// <summary>
    /// Base of the data providers: each owns an object context, through which it gets its caches and the
    /// other providers (InstanceFor).
    /// </summary>
    public abstract class BusinessDataProviderBase : DescriptableObjectContextOwnerBase
    {
    }
}
