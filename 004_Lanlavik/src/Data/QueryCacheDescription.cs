using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// Describes the <see cref="QueryCache{TKey, TEntity, TQuery}"/> of a query data provider, got through
    /// InstanceFor: its scope and when a new query is one already cached (<see cref="AreEqualsEvent"/>; without
    /// a handler, when the queries are equal).
    /// </summary>
    public class QueryCacheDescription<TKey, TEntity, TQuery> : ObjectDescriptionBase<QueryCache<TKey, TEntity, TQuery>>
    {
        /// <summary>
        /// A cache of the given scope.
        /// </summary>
        public QueryCacheDescription(ObjectScope scope)
            : base(scope)
        {
        }

        /// <summary>
        /// Tells whether the new query (first) is answered by a cached one (second); every handler must agree.
        /// </summary>
        public event QueryEqualsDelegate<TQuery> AreEqualsEvent;

        /// <summary>
        /// Creates an empty cache.
        /// </summary>
        protected override QueryCache<TKey, TEntity, TQuery> CreateInstance()
        {
            return new QueryCache<TKey, TEntity, TQuery>(AreEqual);
        }

        private bool AreEqual(TQuery query, TQuery cachedQuery)
        {
            QueryEqualsDelegate<TQuery> handlers = AreEqualsEvent;
            if (handlers == null)
            {
                return EqualityComparer<TQuery>.Default.Equals(query, cachedQuery);
            }
            foreach (QueryEqualsDelegate<TQuery> handler in handlers.GetInvocationList())
            {
                if (!handler(query, cachedQuery))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
