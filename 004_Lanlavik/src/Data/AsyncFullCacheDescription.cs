using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// Describes an <see cref="AsyncFullCache{TKey, TValue}"/> that data providers get through InstanceFor: its scope
    /// (by default each provider has its own) and the callback loading the whole list.
    /// </summary>
    public class AsyncFullCacheDescription<TKey, TValue> : ObjectDescriptionBase<AsyncFullCache<TKey, TValue>>
    {
        private readonly Func<AsyncFullCacheCallBackEventArgs, BusinessResult<List<TValue>>> _loader;

        /// <summary>
        /// A cache private to each provider, filled by <paramref name="loader"/>.
        /// </summary>
        public AsyncFullCacheDescription(Func<AsyncFullCacheCallBackEventArgs, BusinessResult<List<TValue>>> loader)
            : this(ObjectScope.Private, loader)
        {
        }

        /// <summary>
        /// A cache of the given scope, filled by <paramref name="loader"/>.
        /// </summary>
        public AsyncFullCacheDescription(ObjectScope scope, Func<AsyncFullCacheCallBackEventArgs, BusinessResult<List<TValue>>> loader)
            : base(scope)
        {
            if (loader == null)
            {
                throw new ArgumentNullException("loader");
            }
            _loader = loader;
        }

        /// <summary>
        /// Creates an empty cache.
        /// </summary>
        protected override AsyncFullCache<TKey, TValue> CreateInstance()
        {
            return new AsyncFullCache<TKey, TValue>(_loader);
        }
    }
}
