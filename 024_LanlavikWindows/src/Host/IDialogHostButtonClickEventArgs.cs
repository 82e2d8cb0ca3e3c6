/*
 * Declares the handler delegate for dialog host button clicks, taking a sender and
 * DialogHostButtonClickEventArgs.
 */
using System;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Host
{
  [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
  public delegate void DialogHostButtonClickEventHandler(Object sender, DialogHostButtonClickEventArgs e);
}
