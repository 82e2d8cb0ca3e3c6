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
    /// <summary>
    /// The property is not recorded with the entity.
    /// </summary>
    NotRecordable = 2,
    /// <summary>
    /// The property is not validated.
    /// </summary>
    NoValidation = 4,
    // Options the PO views name (037); no property description reads them yet.
    Extra = 8,
    DoNotPersist = 16,
    ReadOnly = 32,
    Validate = 64,
    RequireChangeItValue = 128,
    AlwaysUpdates = 256,
    CanRaiseChangeWhenInvalid = 512,
    NotifyPropertyChanged = 1024,
    NotifyValueChange = 2048,
    Updatable = 4096,
    Synchronized = 8192,
    AffectsValidation = 16384,
    AllowNull = 32768,
    ExcludeFromInput = 65536,
    Input = 131072,
    InputOnly = 262144,
    IsInterDependent = 524288,
    NotNetworkMirrored = 1048576,
    PreserveVisualState = 2097152,
    ReadWrite = 4194304,
  }
}
