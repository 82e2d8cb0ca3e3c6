using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Lookups.Internal
{
  /// <summary>
  /// The params that an owner (the item a lookup is bound from) keeps for a lookup module's params property: a
  /// lookup bound from such an owner works on the owner's params instead of new ones (registered by
  /// UIItemModule.RegisterOwner).
  /// </summary>
  internal static class LookupParamsOwners
  {
    private static readonly Dictionary<object, Dictionary<Type, Func<object, object>>> _owners = new Dictionary<object, Dictionary<Type, Func<object, object>>>();

    internal static void Register(object paramsProperty, Type ownerType, Func<object, object> getParams)
    {
      lock (_owners)
      {
        Dictionary<Type, Func<object, object>> byOwnerType;
        if (!_owners.TryGetValue(paramsProperty, out byOwnerType))
        {
          byOwnerType = new Dictionary<Type, Func<object, object>>();
          _owners.Add(paramsProperty, byOwnerType);
        }

        byOwnerType[ownerType] = getParams;
      }
    }

    /// <summary>
    /// The owner's params for the params property, or null when the owner registered none.
    /// </summary>
    internal static object Find(object paramsProperty, object owner)
    {
      if (owner == null)
      {
        return null;
      }

      lock (_owners)
      {
        Dictionary<Type, Func<object, object>> byOwnerType;
        if (_owners.TryGetValue(paramsProperty, out byOwnerType))
        {
          foreach (KeyValuePair<Type, Func<object, object>> pair in byOwnerType)
          {
            if (pair.Key.IsInstanceOfType(owner))
            {
              return pair.Value(owner);
            }
          }
        }
      }

      return null;
    }
  }
}
