using System;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  /// <summary>
  /// Flags enum, so options combine with |.
  /// </summary>
  [Flags]
  public enum ViewPropertyOptions
  {
    None = 0,
    NeedEdit = 1,
    // Options the PO views name (037); no property description reads them yet.
    Extra = 2,
    DoNotPersist = 4,
    ReadOnly = 8,
    Validate = 16,
    RequireChangeItValue = 32,
    AlwaysUpdates = 64,
    CanRaiseChangeWhenInvalid = 128,
    NotifyPropertyChanged = 256,
    NotifyValueChange = 512,
    Updatable = 1024,
    Synchronized = 2048,
    AffectsValidation = 4096,
    AllowNull = 8192,
    ExcludeFromInput = 16384,
    Input = 32768,
    InputOnly = 65536,
    IsInterDependent = 131072,
    NotNetworkMirrored = 262144,
    PreserveVisualState = 524288,
    ReadWrite = 1048576,
  }
}
