using System;
using System.Configuration;

namespace Lanlavik.Configuration
{
  /// <summary>
  /// Indicates the minimal value of a setting.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class SettingMinValueAttribute : SettingAttribute
  {
    /// <summary>
    /// Kept as text. Nothing in this class parses or checks it against the setting's type.
    /// </summary>
    private readonly String _value;

    /// <summary>
    /// Creates a new range attribute with some value
    /// </summary>
    /// <param name="value">The range value</param>
    public SettingMinValueAttribute(String value)
    {
      _value = value;
    }

    /// <summary>
    /// Returns the range value
    /// </summary>
    public String Value
    {
      get { return _value; }
    }
  }
}
