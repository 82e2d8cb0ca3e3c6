using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    /// <summary>
    /// Results of the queries a data provider ran (thread-safe): the entities each cached query loaded, and
    /// every entity by technical key. Two queries are the same one when the description's equality says so.
    /// </summary>
    public class QueryCache<TKey, TEntity, TQuery>
    {
        private readonly Func<TQuery, TQuery, bool> _areEqual;
        private readonly List<KeyValuePair<TQuery, List<TEntity>>> _results = new List<KeyValuePair<TQuery, List<TEntity>>>();
        private readonly Dictionary<TKey, TEntity> _entities = new Dictionary<TKey, TEntity>();
        private readonly object _lock = new object();

        /// <summary>
        /// Initializes an empty cache comparing queries with <paramref name="areEqual"/>.
        /// </summary>
        public QueryCache(Func<TQuery, TQuery, bool> areEqual)
        {
            if (areEqual == null)
            {
                throw new ArgumentNullException("areEqual");
            }
            _areEqual = areEqual;
        }

        /// <summary>
        /// Gets every entity held, one per key (entities without a key once each).
        /// </summary>
        public IEnumerable<TEntity> Values
        {
            get
            {
                lock (_lock)
                {
                    return _entities.Count > 0 ? _entities.Values.ToList() : _results.SelectMany(result => result.Value).Distinct().ToList();
                }
            }
        }

        /// <summary>
        /// Gets the entities loaded for a query; false when the query was not cached.
        /// </summary>
        public bool TryGetResult(TQuery query, out IEnumerable<TEntity> entities)
        {
            lock (_lock)
            {
                int index = IndexOf(query);
                entities = index < 0 ? null : _results[index].Value.ToList();
                return index >= 0;
            }
        }

        /// <summary>
        /// Keeps the entities of a query in place of those it had, indexing each by the key
        /// <paramref name="keyOf"/> gives (null: no key lookup).
        /// </summary>
        public void SetResult(TQuery query, IEnumerable<TEntity> entities, Func<TEntity, TKey> keyOf)
        {
            List<TEntity> list = (entities ?? Enumerable.Empty<TEntity>()).ToList();
            lock (_lock)
            {
                int index = IndexOf(query);
                KeyValuePair<TQuery, List<TEntity>> result = new KeyValuePair<TQuery, List<TEntity>>(query, list);
                if (index < 0)
                {
                    _results.Add(result);
                }
                else
                {
                    _results[index] = result;
                }
                if (keyOf != null)
                {
                    foreach (TEntity entity in list)
                    {
                        _entities[keyOf(entity)] = entity;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the entity of a key; false when no cached query loaded it.
        /// </summary>
        public bool TryGetByTechnicalKey(TKey key, out TEntity entity)
        {
            lock (_lock)
            {
                return _entities.TryGetValue(key, out entity);
            }
        }

        /// <summary>
        /// Forgets a query and the entities only it had loaded.
        /// </summary>
        public void Remove(TQuery query, Func<TEntity, TKey> keyOf)
        {
            lock (_lock)
            {
                int index = IndexOf(query);
                if (index < 0)
                {
                    return;
                }
                _results.RemoveAt(index);
                _entities.Clear();
                if (keyOf != null)
                {
                    foreach (TEntity entity in _results.SelectMany(result => result.Value))
                    {
                        _entities[keyOf(entity)] = entity;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the entities of the keys from every cached result.
        /// </summary>
        public void RemoveByTechnicalKeys(IEnumerable<TKey> keys, Func<TEntity, TKey> keyOf)
        {
            HashSet<TKey> removed = new HashSet<TKey>(keys);
            lock (_lock)
            {
                foreach (KeyValuePair<TQuery, List<TEntity>> result in _results)
                {
                    result.Value.RemoveAll(entity => removed.Contains(keyOf(entity)));
                }
                foreach (TKey key in removed)
                {
                    _entities.Remove(key);
                }
            }
        }

        /// <summary>
        /// Forgets every query and entity.
        /// </summary>
        public void Clear()
        {
            lock (_lock)
            {
                _results.Clear();
                _entities.Clear();
            }
        }

        private int IndexOf(TQuery query)
        {
            return _results.FindIndex(result => _areEqual(query, result.Key));
        }
    }
}
