using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Custom lookup module whose entities and params are shown through the default views.
    /// </summary>
    public abstract class UICustomLookupModule<TSelf, TEntity, TKey, TParams>
        : UICustomLookupModule<TSelf, TEntity, EntityViewBase<TEntity>, TKey, TParams, EntityViewBase<TParams>>
        where TSelf : UICustomLookupModule<TSelf, TEntity, TKey, TParams>, new()
        where TEntity : class
        where TParams : class, new()
    {
    }
}
