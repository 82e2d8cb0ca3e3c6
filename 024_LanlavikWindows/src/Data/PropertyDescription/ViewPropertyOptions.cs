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
    NeedEdit = 1
  }
}
