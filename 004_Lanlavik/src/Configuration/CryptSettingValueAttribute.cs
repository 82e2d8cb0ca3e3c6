/*
 * Marks a settings property whose config-file value the provider encrypts on save and decrypts on
 * load.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;

namespace Lanlavik.Configuration
{
  [ComVisible(false)]
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class CryptSettingValueAttribute : SettingAttribute
  {
    public CryptSettingValueAttribute()
    {
    }
  }
}
