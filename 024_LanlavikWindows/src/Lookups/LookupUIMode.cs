using System.ComponentModel;

namespace Lanlavik.Windows.Lookups
{
  /// <summary>
  /// ComboBox is 0, which is the default value of the enum.
  /// </summary>
  public enum LookupUIMode
  {
    ComboBox = 0,
    Form = 1,

    /// <summary>
    /// Hidden from editor completion but still usable.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    External = 2,

    /// <summary>
    /// A form list where several values are picked.
    /// </summary>
    SelectMultiple = 3
  }
}
