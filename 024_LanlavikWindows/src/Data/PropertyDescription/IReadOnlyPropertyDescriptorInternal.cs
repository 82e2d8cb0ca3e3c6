/*
 * Per-view visibility and load-on-visible settings for a descriptor. The getters return a nullable
 * bool while the setters take a plain bool, so null is a possible third state.
 * OnLoadingValueOnVisible has a weak-event handler signature.
 */
using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IReadOnlyPropertyDescriptorInternal
  {
    Nullable<bool> GetIsVisiblePropertyValue(object view);
    void SetIsVisiblePropertyValue(object view, bool value);
    Nullable<bool> GetLoadOnVisiblePropertyValue(object view);
    void SetLoadOnVisiblePropertyValue(object view, bool value);
    void OnLoadingValueOnVisible(object sender, Lanlavik.ComponentModel.WeakEventArgs e);
    bool IsLoadingValueOnVisible { get; }
  }
}
