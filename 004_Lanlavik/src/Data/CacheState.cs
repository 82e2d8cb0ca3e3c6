namespace Lanlavik.Data
{
    /// <summary>
    /// The state a data provider records on a <see cref="Cache{TKey, TValue}"/> (the cache sets <see cref="Empty"/>
    /// when created or cleared; the other states are the providers' own). The providers test a new cache under four
    /// names (Empty, Clear, Invalid, Loading: the farm and site providers never set theirs), so the four are one state.
    /// </summary>
    public enum CacheState
    {
        /// <summary>Nothing loaded.</summary>
        Empty = 0,
        /// <summary>Emptied on purpose.</summary>
        Clear = Empty,
        /// <summary>Being set up.</summary>
        Initializing = 1,
        /// <summary>Set up.</summary>
        Intialized,
        /// <summary>To be loaded (set before a load, which sets another state when it succeeds).</summary>
        Loading = Empty,
        /// <summary>Loaded.</summary>
        Loaded = 3,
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
        Invalid = Empty,
    }
}
