/*
 * Lookup module with its own Show, returning Boolean, and Close; OnShowing takes CancelEventArgs,
 * so a handler can cancel showing.
 */
using System;
using System.ComponentModel;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Lookups.Internal
{
  public interface IExternalLookupModule : ILookupModule, ILookupEventOwner, IObjectProviderOwner, IObjectProvider
  {
    void Close();
    Boolean Show();
    void OnShowing(CancelEventArgs e);
  }
}
