using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Registry of handlers each made for a base type (class or interface); an object type gets the
    /// handler of its nearest registered base class, else of the first registered interface it
    /// implements. Resolutions are cached per type.
    /// </summary>
    /// <typeparam name="THandler">The type of handler.</typeparam>
    internal abstract class TypeHandlerFactory<THandler> where THandler : class
    {
        private readonly List<THandler> _handlers = new List<THandler>();
        private readonly Dictionary<Type, THandler> _cache = new Dictionary<Type, THandler>();

        /// <summary>
        /// Gives the base type a handler is made for.
        /// </summary>
        protected abstract Type GetBaseType(THandler handler);

        /// <summary>
        /// Registers a handler; one registered later for the same base type replaces it.
        /// </summary>
        protected void RegisterHandler(THandler handler)
        {
            if (handler == null)
                throw new ArgumentNullException("handler");
            Type baseType = GetBaseType(handler);
            _handlers.RemoveAll(h => GetBaseType(h) == baseType);
            _handlers.Add(handler);
            _cache.Clear();
        }

        /// <summary>
        /// Gives the handler of the nearest registered base class of a type (the type itself
        /// first), or null.
        /// </summary>
        protected THandler GetDefaultHandler(Type type)
        {
            for (Type current = type; current != null; current = current.BaseType)
            {
                THandler handler = _handlers.Find(h => GetBaseType(h) == current);
                if (handler != null)
                    return handler;
            }
            return null;
        }

        /// <summary>
        /// Keeps the class handler found, else takes the first registered interface handler whose
        /// interface the type implements.
        /// </summary>
        protected virtual THandler DetermineBestHandler(THandler defaultHandler, Type type)
        {
            if (defaultHandler != null || type == null)
                return defaultHandler;
            return _handlers.Find(h => { Type baseType = GetBaseType(h); return baseType != null && baseType.IsInterface && baseType.IsAssignableFrom(type); });
        }

        /// <summary>
        /// Gives the handler already resolved for a type.
        /// </summary>
        protected bool GetCachedHandler(Type type, out THandler handler)
        {
            return _cache.TryGetValue(type, out handler);
        }

        /// <summary>
        /// Keeps the handler resolved for a type.
        /// </summary>
        protected void CacheHandler(Type type, THandler handler)
        {
            _cache[type] = handler;
        }
    }
}
