/*
 * UI lookup module that loads items, clears filters, and reacts to showing, which can be
 * cancelled, and to being closed. It loads and saves format state on a UIFormBase and has flags
 * for showing only selected items and for filtering.
 */
using System;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Windows.Controls;
using System.ComponentModel;
using Lanlavik.Windows.IO;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Lookups.Internal
{
  public interface IUILookupModule : ILookupModule
  {
    void ClearFilters();
    void LoadItems();
    /// <summary>
    /// The overload's callInitialize flag chooses whether initialization runs as part of loading.
    /// </summary>
    void LoadItems(Boolean callInitialize);
    Boolean IsLoading { get; }
    void OnShowing(CancelEventArgs e);
    void OnClosed();
    void LoadFormatState(UIFormBase target);
    void SaveFormatState(UIFormBase target);

    Boolean ShowOnlySelectedItems { get; set; }
    Boolean IsFiltering { get; set; }
  }
}
