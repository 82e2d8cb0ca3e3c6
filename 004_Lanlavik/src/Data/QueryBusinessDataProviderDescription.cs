namespace Lanlavik.Data
{
    /// <summary>
    /// Describes a query data provider got through InstanceFor, with the description of its query cache
    /// (set by the provider's static constructor).
    /// </summary>
    public class QueryBusinessDataProviderDescription<TProvider, TKey, TEntity, TQuery> : BusinessDataProviderDescription<TProvider>
        where TProvider : BusinessDataProviderBase, new()
    {
        /// <summary>
        /// Gets or sets the description of the provider's query cache.
        /// </summary>
        public QueryCacheDescription<TKey, TEntity, TQuery> QueryCacheDescription { get; set; }
    }
}
