/*
 * Flags marking which target kinds a view event applies to; values combine bitwise.
 */
using System;

namespace Lanlavik.Windows.Data.Internal
{
  [Flags]
  internal enum TargetTypeViewEvent
  {
    EventStatic = 1,
    InstanceView = 2,
    FrameworkElement = 4
  }
}
