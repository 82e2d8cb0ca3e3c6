using System.Configuration;
using System.Runtime.Versioning;
using System.ComponentModel;

namespace Lanlavik.Configuration
{
  /// <summary>
  /// Provides the RenderSection Class
  /// </summary>
  [SettingsGroupName("Default.IW.Render")]
  [SettingsProvider(typeof(CommandLineProvider))]
  public class RenderSection : ParameterSectionBase
  {
    /// <summary>
    /// Cached wrappers around the setting metadata, created on first access.
    /// </summary>
    private ParameterPropertyInfo _writePackagePathProperty;
    private ParameterPropertyInfo _writeLog2PathProperty;

    /// <summary>
    /// The group name maps environment overrides to the prefix IW.Render.
    /// </summary>
    public RenderSection() { }

    /// <summary>
    /// Creates the section as a child of another section.
    /// </summary>
    /// <param name="owner">The owning section.</param>
    public RenderSection(ParameterSectionBase owner) 
      : base(owner)
    {
    }

    /// <summary>
    /// Indique le répertoire de sortie où seront placées les packages au format IZF
    /// </summary>
    [SettingValue()]
    [ReadOnly(true)]
    public string WritePackagePath
    {
      get { return (string)this["WritePackagePath"]; }
      set { this["WritePackagePath"] = value; }
    }

    public ParameterPropertyInfo WritePackagePathProperty
    {
      get
      {
        if (_writePackagePathProperty == null)
        {
          // Properties["WritePackagePath"] yields null if the name does not match the property
          // above, so the names must stay in sync.
          _writePackagePathProperty = new ParameterPropertyInfo(Properties["WritePackagePath"]);
        }
        return _writePackagePathProperty;
      }
    }

    /// <summary>
    /// Indique le répertoire de sortie des fichiers de log
    /// </summary>
    [SettingValue()]
    [ReadOnly(true)]
    public string WriteLog2Path
    {
      get { return (string)this["WriteLog2Path"]; }
      set { this["WriteLog2Path"] = value; }
    }

    public ParameterPropertyInfo WriteLog2PathProperty
    {
      get
      {
        if (_writeLog2PathProperty == null)
        {
          _writeLog2PathProperty = new ParameterPropertyInfo(Properties["WriteLog2Path"]);
        }
        return _writeLog2PathProperty;
      }
    }
  }
}
