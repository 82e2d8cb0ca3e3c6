namespace Lanlavik.Data
{
    /// <summary>
    /// Tells whether a new query is answered by a cached one (see <see cref="QueryCacheDescription{TKey, TEntity, TQuery}.AreEqualsEvent"/>).
    /// </summary>
    public delegate bool QueryEqualsDelegate<TQuery>(TQuery publicQuery, TQuery cachedQuery);
}
