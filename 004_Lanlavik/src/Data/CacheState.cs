namespace Lanlavik.Data
{
    /// <summary>
    /// The state a data provider records on a <see cref="Cache{TKey, TValue}"/> (the cache sets <see cref="Empty"/>
    /// when created or cleared; the other states are the providers' own).
    /// </summary>
    public enum CacheState
    {
        /// <summary>Nothing loaded.</summary>
        Empty = 0,
        /// <summary>Emptied on purpose.</summary>
        Clear,
        /// <summary>Being set up.</summary>
        Initializing,
        /// <summary>Set up.</summary>
        Intialized,
        /// <summary>Being loaded.</summary>
        Loading,
        /// <summary>Loaded.</summary>
        Loaded,
        /// <summary>Unloaded.</summary>
        Unloaded,
        /// <summary>Load requested, not done.</summary>
        Pending,
        /// <summary>Usable.</summary>
        Ok,
        /// <summary>Usable.</summary>
        Valid,
        /// <summary>Up to date.</summary>
        Updated,
        /// <summary>Holds some entries.</summary>
        Filled,
        /// <summary>Holds every entry.</summary>
        Full,
        /// <summary>Holds every entry.</summary>
        Complete,
        /// <summary>Entries given by the caller.</summary>
        Provided,
        /// <summary>In step with the source.</summary>
        IsSynchro,
        /// <summary>To be reloaded.</summary>
        Dirty,
        /// <summary>Too old.</summary>
        Expired,
        /// <summary>Not to be used.</summary>
        Invalid,
    }
}
