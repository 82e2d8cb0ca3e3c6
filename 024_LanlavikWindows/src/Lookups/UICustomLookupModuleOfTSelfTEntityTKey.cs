using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Custom lookup module without params, whose entities are shown through the default view.
    /// </summary>
    public abstract class UICustomLookupModule<TSelf, TEntity, TKey> : UICustomLookupModule<TSelf, TEntity, TKey, LookupParamsEmpty>
        where TSelf : UICustomLookupModule<TSelf, TEntity, TKey>, new()
        where TEntity : class
    {
    }
}
