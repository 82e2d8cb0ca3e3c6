/*
 * Descriptor for a list property that reports a ListView's removed, modified and added items as a
 * plain IList. It also exposes deferred-indexing and move-to-first-when-created settings.
 */
using System.Collections;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  public interface IListPropertyDescriptor<TPropertyListEntityView> : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
    bool CanDeferredIndexing { get; set; }
    bool CanMoveToFirstWhenCreated { get; set; }
    IList GetRemovedItems(ListView<TPropertyListEntityView> items);
    IList GetModifiedItems(ListView<TPropertyListEntityView> items);
    IList GetAddedItems(ListView<TPropertyListEntityView> items);
  }
}
