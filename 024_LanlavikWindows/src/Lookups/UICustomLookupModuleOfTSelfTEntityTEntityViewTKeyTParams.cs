using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Custom lookup module whose params are shown through the default view.
    /// </summary>
    public abstract class UICustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams>
        : UICustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams, EntityViewBase<TParams>>
        where TSelf : UICustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams>, new()
        where TEntity : class
        where TEntityView : EntityViewBase<TEntity>
        where TParams : class, new()
    {
    }
}
