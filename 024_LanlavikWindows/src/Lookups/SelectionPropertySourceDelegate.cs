/*
 * Declares a callback type that, given a LookupManagerBase, returns an untyped object, so callers
 * must cast the result themselves.
 */
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Diagnostics;
using System.Xml.Serialization;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.IO;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using System.Windows;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Lookups.Internal.Events;

namespace Lanlavik.Windows.Lookups
{
  public delegate object SelectionPropertySourceDelegate(LookupManagerBase manager);
}
