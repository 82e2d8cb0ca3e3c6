/*
 * Per-owner registry mapping a lookup module type to its event manager, creating a CLR event
 * manager on first request for a type that has none.
 */
using Lanlavik.Windows.Controls;


namespace Lanlavik.Windows.Lookups.Internal.Events.Providers
{
    using System;
    using System.Collections.Generic;

    class LookupEventsProvider : ILookupEventsProvider
    {
        Dictionary<Type, ILookupEventsManager> _eventsOnLookupModules = new Dictionary<Type, ILookupEventsManager>();
        object _owner;

        #region ILookupEventsProvider Members

        public object Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public void RegisterEvents(Type lookupModuleType, ILookupEventsManager events)
        {
            // Indexer assignment: registering the same module type again replaces the earlier
            // manager instead of throwing.
            _eventsOnLookupModules[lookupModuleType] = events;
        }
        public void UnregisterEvents(Type lookupModuleType)
        {
            if (_eventsOnLookupModules.ContainsKey(lookupModuleType))
            {
                _eventsOnLookupModules.Remove(lookupModuleType);
            }
        }

        public ILookupEventsManager GetEvents(Type lookupModuleType)
        {
            ILookupEventsManager eventsManager = null;
            if (!_eventsOnLookupModules.TryGetValue(lookupModuleType, out eventsManager))
            {
                eventsManager = LookupEventsProviderHelper.CreateCLREventManager(lookupModuleType);
                // Owner is copied only when the manager is created; changing Owner later does not
                // update managers already cached.
                eventsManager.Owner = this.Owner;
                _eventsOnLookupModules.Add(lookupModuleType, eventsManager);
            }
            return eventsManager;
        }

        #endregion
    }
}
