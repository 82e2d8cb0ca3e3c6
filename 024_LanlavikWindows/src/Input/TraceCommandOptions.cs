/*
 * Command tracing flags; the single option names weak events for automatic commands.
 */
using System;

namespace Lanlavik.Windows.Input
{
  [Flags]
  public enum TraceCommandOptions
  {
    None = 0,
    EnableWeakEventsForCommandAuto = 1
  }
}
