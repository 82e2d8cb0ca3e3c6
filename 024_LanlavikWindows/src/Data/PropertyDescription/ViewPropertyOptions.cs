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
    NoValidation = 4
  }
}
