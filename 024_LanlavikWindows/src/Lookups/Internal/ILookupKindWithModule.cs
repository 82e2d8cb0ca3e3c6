/*
 * Lookup kind that exposes the Type of its module before one exists, and creates a module instance
 * through CreateModule.
 */
using System;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Lookups.Internal
{
  public interface ILookupKindWithModule
  {
    Type ModuleType { get; }
    ILookupModule CreateModule();
  }
}
