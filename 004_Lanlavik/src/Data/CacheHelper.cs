using Lanlavik.ComponentModel;

namespace Lanlavik.Data
{
    /// <summary>
    /// Tools on the caches that the data providers keep.
    /// </summary>
    public static class CacheHelper
    {
        /// <summary>
        /// Empties the cache that <paramref name="description"/> stands for (its instance in the application's object
        /// context, where an application-scoped cache lives) and marks it to be loaded again on the next read.
        /// </summary>
        public static void ClearAllCache<TKey, TValue>(CacheDescription<TKey, TValue> description)
        {
            Cache<TKey, TValue> cache = ObjectContext.ApplicationContext.InstanceFor(description);
            cache.Clear();
            cache.State = CacheState.Loading;
        }
    }
}
