using System.Configuration;
using System.Runtime.InteropServices;

namespace Lanlavik.Configuration
{
  /// <summary>
  /// Indicates that a setting is only used within the application.
  /// </summary>
  [ComVisible(false)]
  [System.AttributeUsage(System.AttributeTargets.Property)]
  public sealed class SettingValueAttribute : SettingAttribute
  {
    /// <summary>
    /// Creates a new value attribute
    /// </summary>
    public SettingValueAttribute() 
      : base()
    {
    }
  }
}
