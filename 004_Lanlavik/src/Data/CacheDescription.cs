using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// Describes a <see cref="Cache{TKey, TValue}"/> that data providers get through InstanceFor: its scope
    /// (by default each provider has its own) and how its keys compare.
    /// </summary>
    public class CacheDescription<TKey, TValue> : ObjectDescriptionBase<Cache<TKey, TValue>>
    {
        private readonly IEqualityComparer<TKey> _comparer;

        /// <summary>
        /// A cache private to each provider.
        /// </summary>
        public CacheDescription()
            : this(ObjectScope.Private)
        {
        }

        /// <summary>
        /// A cache of the given scope.
        /// </summary>
        public CacheDescription(ObjectScope scope)
            : this(scope, null)
        {
        }

        /// <summary>
        /// A cache of the given scope comparing keys with <paramref name="comparer"/>.
        /// </summary>
        public CacheDescription(ObjectScope scope, IEqualityComparer<TKey> comparer)
            : base(scope)
        {
            _comparer = comparer;
        }

        /// <summary>
        /// Creates an empty cache.
        /// </summary>
        protected override Cache<TKey, TValue> CreateInstance()
        {
            return new Cache<TKey, TValue>(_comparer);
        }
    }
}
