/*
 * Host of a lookup UI: its UIElement, whether it is shown, Close, and Show, which returns a
 * DialogResult.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Lanlavik.Windows.Lookups.Internal.Events;

namespace Lanlavik.Windows.Lookups.Internal.Containers
{
  public interface IUILookupHost
  {
    UIElement Control { get; }
    Boolean IsShow { get; }
    void Close();
    DialogResult Show();
  }
}
