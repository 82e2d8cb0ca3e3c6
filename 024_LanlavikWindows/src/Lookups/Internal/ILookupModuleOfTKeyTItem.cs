/*
 * Typed overloads of the module's item, text and key conversions and new-item calls, next to the
 * object-based members it inherits.
 */
using System;

namespace Lanlavik.Windows.Lookups.Internal
{
  public interface ILookupModule<TKey, TItem> : ILookupModule
  {
    String ItemToText(TItem item);
    String ItemToLongText(TItem item);
    TKey ItemToKey(TItem item);
    TItem TextToItem(String text);
    TItem KeyToItem(TKey value);

    TItem UnknownValueToNewItem(String text, UnknownValueToNewItemArgs e);
    void SaveNewItem(TItem newItem);
  }

}
