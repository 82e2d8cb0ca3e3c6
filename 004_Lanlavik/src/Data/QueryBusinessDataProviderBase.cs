using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data
{
    /// <summary>
    /// A data provider that loads its entities query by query and keeps each query's result in its query cache.
    /// A query is first reduced to the one the cache keeps (<see cref="ConvertToCachedQuery"/>), loaded once
    /// (<see cref="LoadEntities(TQuery)"/>) and its cached result narrowed back to what the query asked
    /// (<see cref="ConvertToPublicResult"/>). An entity's key is the entity itself when it is a key, else its
    /// property marked with <see cref="KeyAttribute"/> (an entity with none is found by no key).
    /// </summary>
    public abstract class QueryBusinessDataProviderBase<TProvider, TKey, TEntity, TQuery> : BusinessDataProviderBase
        where TProvider : QueryBusinessDataProviderBase<TProvider, TKey, TEntity, TQuery>, new()
    {
        private static readonly Func<TEntity, TKey> KeyOf = FindKey();

        /// <summary>
        /// The description to get the provider through (its query cache description is set by the provider).
        /// </summary>
        public static readonly QueryBusinessDataProviderDescription<TProvider, TKey, TEntity, TQuery> Description = new QueryBusinessDataProviderDescription<TProvider, TKey, TEntity, TQuery>();

        /// <summary>
        /// Loads the entities of a cached query.
        /// </summary>
        protected abstract BusinessResult<IEnumerable<TEntity>> LoadEntities(TQuery query);

        /// <summary>
        /// The query the cache keeps for a query (by default the query itself).
        /// </summary>
        protected virtual TQuery ConvertToCachedQuery(TQuery publicQuery)
        {
            return publicQuery;
        }

        /// <summary>
        /// What a query gets of the result of its cached query (by default all of it).
        /// </summary>
        protected virtual IEnumerable<TEntity> ConvertToPublicResult(TQuery publicQuery, IEnumerable<TEntity> cachedResult)
        {
            return cachedResult;
        }

        private QueryCache<TKey, TEntity, TQuery> Cache
        {
            get
            {
                QueryCacheDescription<TKey, TEntity, TQuery> description = Description.QueryCacheDescription;
                if (description == null)
                {
                    throw new InvalidOperationException(typeof(TProvider).Name + " has no query cache description.");
                }
                return InstanceFor(description);
            }
        }

        /// <summary>
        /// The entities of a query, its cached query loaded on first need (a failed load gives null, is not
        /// cached and is tried again next time).
        /// </summary>
        public IEnumerable<TEntity> GetEntities(TQuery query, out BusinessResult result)
        {
            result = new BusinessResult();
            QueryCache<TKey, TEntity, TQuery> cache = Cache;
            TQuery cachedQuery = ConvertToCachedQuery(query);
            IEnumerable<TEntity> entities;
            if (!cache.TryGetResult(cachedQuery, out entities))
            {
                BusinessResult<IEnumerable<TEntity>> loaded = LoadEntities(cachedQuery);
                result.Merge(loaded);
                if (!loaded.IsSuccess)
                {
                    return null;
                }
                entities = (loaded.Value ?? Enumerable.Empty<TEntity>()).ToList();
                cache.SetResult(cachedQuery, entities, KeyOf);
            }
            return ConvertToPublicResult(query, entities);
        }

        /// <summary>
        /// The entities of a query, with the messages of its load.
        /// </summary>
        public BusinessResult<IEnumerable<TEntity>> GetEntities(TQuery query)
        {
            BusinessResult loaded;
            IEnumerable<TEntity> entities = GetEntities(query, out loaded);
            BusinessResult<IEnumerable<TEntity>> result = new BusinessResult<IEnumerable<TEntity>>();
            result.Merge(loaded);
            result.Value = entities;
            return result;
        }

        /// <summary>
        /// Every entity the cached queries loaded (nothing is loaded).
        /// </summary>
        public IEnumerable<TEntity> GetEntities()
        {
            return Cache.Values;
        }

        /// <summary>
        /// The cached entity of a key (a default value when no cached query loaded it; nothing is loaded).
        /// </summary>
        public TEntity KeyToEntity(TKey key)
        {
            TEntity entity;
            Cache.TryGetByTechnicalKey(key, out entity);
            return entity;
        }

        /// <summary>
        /// Keeps <paramref name="entities"/> as the result of the cached query of <paramref name="query"/>.
        /// </summary>
        protected void AddToCache(TQuery query, IEnumerable<TEntity> entities)
        {
            Cache.SetResult(ConvertToCachedQuery(query), entities, KeyOf);
        }

        /// <summary>
        /// Forgets the result of the cached query of <paramref name="query"/>: the next read loads it again.
        /// </summary>
        public void ClearCacheByQuery(TQuery query)
        {
            Cache.Remove(ConvertToCachedQuery(query), KeyOf);
        }

        /// <summary>
        /// Removes the entities of the keys from every cached query's result (an entity without a key is kept).
        /// </summary>
        protected void RemoveEntitiesByKeys(IEnumerable<TKey> keys)
        {
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }
            if (KeyOf != null)
            {
                Cache.RemoveByTechnicalKeys(keys, KeyOf);
            }
        }

        /// <summary>
        /// Forgets every cached query.
        /// </summary>
        public void ClearCache()
        {
            Cache.Clear();
        }

        private static Func<TEntity, TKey> FindKey()
        {
            if (typeof(TKey).IsAssignableFrom(typeof(TEntity)))
            {
                return entity => (TKey)(object)entity;
            }
            PropertyInfo key = typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(property => property.IsDefined(typeof(KeyAttribute), true) && typeof(TKey).IsAssignableFrom(property.PropertyType));
            if (key == null)
            {
                return null;
            }
            return entity => (TKey)key.GetValue(entity, null);
        }
    }
}
