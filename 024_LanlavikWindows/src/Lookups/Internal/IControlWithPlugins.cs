/*
 * Control holding query plugins: lists them and has separate attach and detach, and register and
 * unregister, calls per plugin.
 */
using System.Collections.Generic;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Lookups.Internal
{
  public interface IControlWithPlugins
  {
    IEnumerable<IQueryPlugin> Plugins { get; }
    void AttachPlugin(IQueryPlugin plugin);
    void DetachPlugin(IQueryPlugin plugin);
    void RegisterPlugin(IQueryPlugin plugin);
    void UnregisterPlugin(IQueryPlugin plugin);
  }
}
