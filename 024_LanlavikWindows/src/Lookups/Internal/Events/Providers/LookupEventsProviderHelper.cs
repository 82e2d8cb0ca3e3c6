/*
 * Reflection helpers that find a lookup module's parameter type and build event managers generic
 * over it, plus a static cache of LookupEvents objects per module type. GetLookupModuleParamType
 * is the shared step: both Create methods close their generic manager type over its result, and
 * that search is memoized in a static dictionary.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;


namespace Lanlavik.Windows.Lookups.Internal.Events.Providers
{
    static class LookupEventsProviderHelper
    {
        #region Fields

        //To optimize ReflectionOn ILookupModule
        private static Dictionary<Type, Type> _bufferLookupModuleParamType = new Dictionary<Type, Type>();

        #endregion

        #region Methods

        /// <summary>
        /// Creates the event manager based on the specified lookup module.
        /// </summary>
        /// <param name="lookupModuleType">Type of the lookup module.</param>
        public static ILookupEventsManager CreateWeakEventManager(Type lookupModuleType)
        {
            // A module type without a ParamsType property yields null here, and MakeGenericType
            // then throws ArgumentNullException.
            Type typeParam = GetLookupModuleParamType(lookupModuleType);
            Type typeEventsManager = typeof(WeakLookupEventsManager<>).MakeGenericType(typeParam);
            ILookupEventsManager eventsManager = (ILookupEventsManager)Activator.CreateInstance(typeEventsManager);
            return eventsManager;
        }
        public static ILookupEventsManager CreateCLREventManager(Type lookupModuleType)
        {
            Type typeParam = GetLookupModuleParamType(lookupModuleType);
            Type typeEventsManager = typeof(CLRLookupEventsManager<>).MakeGenericType(typeParam);
            ILookupEventsManager eventsManager = (ILookupEventsManager)Activator.CreateInstance(typeEventsManager);
            return eventsManager;
        }

        public static Type GetLookupModuleParamType(Type lookupModuleType)
        {
            Type typeParam = null;
            if (!_bufferLookupModuleParamType.TryGetValue(lookupModuleType, out typeParam))
            {
                System.Reflection.PropertyInfo pInfo = null;
                // Walks up the base types because GetProperty(string) does not return static
                // properties declared on a base class; for example a manager deriving from
                // CustomLookupManagerBase finds ParamsType on that base, which returns
                // typeof(TParams).
                for (Type type = lookupModuleType; type != null; type = type.BaseType)
                {
                    pInfo = type.GetProperty("ParamsType");
                    if (pInfo != null)
                    {
                        // Read with a null target, so ParamsType must be a static property.
                        typeParam = pInfo.GetValue(null, null) as Type;
                        // Only found types are cached; a miss returns null and repeats the search
                        // on the next call.
                        _bufferLookupModuleParamType.Add(lookupModuleType, typeParam);
                        break;
                    }
                }
            }
            return typeParam;
        }

        private static Dictionary<Type, object> _events = new Dictionary<Type, object>();
        public static LookupEvents<TLookupModule, TParams> GetEvents<TLookupModule, TParams>()
        {
            Type typeModule = typeof(TLookupModule);
            // Keyed only by the module type: a cached instance created with another TParams makes
            // the as cast return null.
            if (_events.ContainsKey(typeModule))
            {
                return _events[typeModule] as LookupEvents<TLookupModule, TParams>;
            }
            else
            {
                LookupEvents<TLookupModule, TParams> events = new LookupEvents<TLookupModule, TParams>();
                _events.Add(typeModule, events);
                return events;
            }
        }
        public static void CopyLookupEventsOnLookupManager(LookupManagerBase manager, ILookupEventsProvider provider)
        {
            ILookupKindWithModule lookupKind = manager.Kind as ILookupKindWithModule;
            // Does nothing when the manager's kind has no module or no provider is given.
            if (lookupKind != null && provider != null)
            {
                Type lookupModuleType = lookupKind.ModuleType;
                // The provider creates its manager for this module type if it has none, and that
                // same instance is then registered on the manager, so both refer to one event
                // manager object.
                ILookupEventsManager events = provider.GetEvents(lookupModuleType);
                if (events != null)
                {
                    ((ILookupEventsProvider)manager).RegisterEvents(lookupModuleType, events);
                }
            }
        }

        #endregion
    }

}
