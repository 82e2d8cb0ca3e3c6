using System;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Lookups.Internal.Events.Providers
{
  /// <summary>
  /// Représente un fournisseur de plugins pour les lookups.
  /// </summary>
  internal interface ILookupEventsProvider
  {
    /// <summary>
    /// Event managers are registered per lookup module type, and GetEvents uses the same type as
    /// its key.
    /// </summary>
    void RegisterEvents(Type lookupModuleType, ILookupEventsManager events);
    void UnregisterEvents(Type lookupModuleType);
    ILookupEventsManager GetEvents(Type lookupModuleType);
  }
}
