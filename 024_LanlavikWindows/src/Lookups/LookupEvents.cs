/*
 * Declares the generic handler for lookup module initialization, whose event args are typed by
 * TParams.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Threading;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Containers;

namespace Lanlavik.Windows.Lookups
{
  public delegate void InitializeLookupEventHandler<TParams>(Object sender, InitializeLookupModuleEventArgs<TParams> e);
}
