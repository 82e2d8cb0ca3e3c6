using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data
{
    /// <summary>
    /// A data provider that loads all its entities at once, on first need, and then serves them from its cache.
    /// Derived providers give the cache (<see cref="GetCacheDescription"/>) and load the entities (one of the
    /// LoadEntities overloads); an entity's key is the entity itself when it is a key, else its property marked
    /// with <see cref="KeyAttribute"/>.
    /// </summary>
    public abstract class FullCachedBusinessDataProviderBase<TProvider, TKey, TEntity> : BusinessDataProviderBase
        where TProvider : FullCachedBusinessDataProviderBase<TProvider, TKey, TEntity>, new()
    {
        /// <summary>
        /// The description to get the provider through.
        /// </summary>
        public static readonly BusinessDataProviderDescription<TProvider> Description = new BusinessDataProviderDescription<TProvider>();

        /// <summary>
        /// The description of the provider's cache.
        /// </summary>
        protected abstract CacheDescription<TKey, TEntity> GetCacheDescription();

        /// <summary>
        /// Loads every entity (by default through <see cref="LoadEntities(out BusinessResult)"/>).
        /// </summary>
        protected virtual BusinessResult<IEnumerable<TEntity>> LoadEntities()
        {
            BusinessResult result;
            IEnumerable<TEntity> entities = LoadEntities(out result);
            BusinessResult<IEnumerable<TEntity>> loaded = new BusinessResult<IEnumerable<TEntity>>();
            if (result != null)
            {
                loaded.Merge(result);
            }
            loaded.Value = entities;
            return loaded;
        }

        /// <summary>
        /// Loads every entity; a provider that overrides neither overload holds none.
        /// </summary>
        protected virtual IEnumerable<TEntity> LoadEntities(out BusinessResult result)
        {
            result = new BusinessResult();
            return Enumerable.Empty<TEntity>();
        }

        /// <summary>
        /// Gets the cache, loading it first when it is not loaded; the result of that load (success when none was needed).
        /// </summary>
        private BusinessResult LoadCache(out Cache<TKey, TEntity> cache)
        {
            cache = InstanceFor(GetCacheDescription());
            if (cache.State == CacheState.Loaded)
            {
                return new BusinessResult();
            }
            BusinessResult<IEnumerable<TEntity>> result = LoadEntities();
            if (result.IsSuccess)
            {
                cache.Clear();
                foreach (TEntity entity in result.Value ?? Enumerable.Empty<TEntity>())
                {
                    cache.Add(GetKey(entity), entity);
                }
                cache.State = CacheState.Loaded;
            }
            return result;
        }

        /// <summary>
        /// Every entity (loaded on first need; a failed load is returned with its violations, and tried again next time).
        /// </summary>
        public BusinessResult<IEnumerable<TEntity>> GetEntities()
        {
            Cache<TKey, TEntity> cache;
            BusinessResult<IEnumerable<TEntity>> result = new BusinessResult<IEnumerable<TEntity>>();
            result.Merge(LoadCache(out cache));
            if (result.IsSuccess)
            {
                result.Value = cache.Values;
            }
            return result;
        }

        /// <summary>
        /// Every entity (as <see cref="GetEntities()"/>), the result of the load given apart; null when the load failed.
        /// </summary>
        public IEnumerable<TEntity> GetEntities(out BusinessResult result)
        {
            BusinessResult<IEnumerable<TEntity>> entities = GetEntities();
            result = entities;
            return entities.Value;
        }

        /// <summary>
        /// Empties the cache: the next read loads the entities again.
        /// </summary>
        public void ClearCache()
        {
            InstanceFor(GetCacheDescription()).Clear();
        }

        /// <summary>
        /// The entity of the key (a default value when there is none).
        /// </summary>
        public BusinessResult<TEntity> KeyToEntity(TKey key)
        {
            Cache<TKey, TEntity> cache;
            BusinessResult<TEntity> result = new BusinessResult<TEntity>();
            result.Merge(LoadCache(out cache));
            TEntity entity;
            if (result.IsSuccess && cache.TryGetByTechnicalKey(key, out entity))
            {
                result.Value = entity;
            }
            return result;
        }

        /// <summary>
        /// The entity of the key (as <see cref="KeyToEntity(TKey)"/>), the result of the load given apart.
        /// </summary>
        public TEntity KeyToEntity(TKey key, out BusinessResult result)
        {
            BusinessResult<TEntity> entity = KeyToEntity(key);
            result = entity;
            return entity.Value;
        }

        /// <summary>
        /// The key of an entity: the entity itself when it is a key, else the value of its property marked with <see cref="KeyAttribute"/>.
        /// </summary>
        protected virtual TKey GetKey(TEntity entity)
        {
            object value = entity;
            if (value is TKey)
            {
                return (TKey)value;
            }
            PropertyInfo key = typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(property => property.IsDefined(typeof(KeyAttribute), true) && typeof(TKey).IsAssignableFrom(property.PropertyType));
            if (key == null)
            {
                throw new InvalidOperationException(typeof(TEntity).Name + " has no key property of type " + typeof(TKey).Name + ".");
            }
            return (TKey)key.GetValue(entity, null);
        }
    }
}
