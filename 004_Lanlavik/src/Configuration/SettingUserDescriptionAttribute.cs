using System;
using System.Configuration;

namespace Lanlavik.Configuration
{
  /// <summary>
  /// Provides a user description for a setting.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class SettingUserDescriptionAttribute : SettingAttribute
  {
    /// <summary>
    /// Free text shown for the setting. It is stored as given, and null is allowed.
    /// </summary>
    private readonly String _value;

    /// <summary>
    /// Creates a new user description attribute with some value
    /// </summary>
    /// <param name="value">The description</param>
    public SettingUserDescriptionAttribute(String value)
    {
      _value = value;
    }

    /// <summary>
    /// Returns the description
    /// </summary>
    public String Value
    {
      get { return _value; }
    }
  }
}
