/*
 * Untyped contract of a lookup module. It exposes key and item types, the current kind and
 * manager, items and selected keys, and whether selection is multiple or nullable. It converts
 * between items, text and keys, builds and synchronizes selections, and takes commit and
 * initialize notifications. It turns unknown text into a new item that can be saved.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Controls;
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Lookups.Internal
{
  public interface ILookupModule : ILookupEventOwner, IObjectProviderOwner, IObjectProvider, ISearchResolver, IFilterResolver
  {
    Type KeyType { get; }
    Type ItemType { get; }
    LookupKindBase CurrentKind { get; }
    System.Collections.IList SelectedKeys { get; }
    Boolean IsMultiSelection { get; }
    Boolean IsNullable { get; }
    Object DefaultKey { get; }
    Object EmptyEntity { get; }
    LookupManagerBase CurrentManager { get; set; }
    System.Collections.IList Items { get; }
    /// <summary>
    /// Conversions go item to text, long text or key, and back from text or key to item; all are
    /// typed object here.
    /// </summary>
    String ItemToText(Object item);
    String ItemToLongText(Object item);
    Object ItemToKey(Object item);
    Object TextToItem(String text);
    Object KeyToItem(Object value);

    /// <summary>
    /// InitializeSelection builds the selection list from the values given, while
    /// InitializeUncommitedSelection takes no input.
    /// </summary>
    System.Collections.IList InitializeSelection(System.Collections.IEnumerable values);
    System.Collections.IList InitializeUncommitedSelection();
    void SynchronizeSelection();

    /// <summary>
    /// OnCommiting and OnCommited are separate notifications around a commit.
    /// </summary>
    void OnCommiting();
    void OnCommited();
    /// <summary>
    /// param is passed by ref, so the implementation can replace the caller's object during
    /// initialization.
    /// </summary>
    void OnInitialize(InitializeTrigger trigger, ref Object param);
    Object CreateParams();
    void RaiseParamsChanged();

    Object UnknownValueToNewItem(String text, UnknownValueToNewItemArgs e);
    void SaveNewItem(Object newItem);
  }
}
