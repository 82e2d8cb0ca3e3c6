/*
 * Internal access from a lookup manager to its UI internal module.
 */
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Lookups.Managers
{
  internal interface IInternalLookupManagerWithModule
  {
    IUIInternalLookupModule Module { get; }
  }
}
