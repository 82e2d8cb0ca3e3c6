using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Lookups.Managers
{
  /// <summary>
  /// Exposes the lookup manager.
  /// </summary>
  public interface ILookupManagerProvider
  {
    /// <summary>
    /// Le gestionnaire utilisé par le container lookup.
    /// </summary>
    LookupManagerBase Manager { get; }
  }
}
