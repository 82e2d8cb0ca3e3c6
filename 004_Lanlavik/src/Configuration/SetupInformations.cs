using Lanlavik.IO;

namespace Lanlavik.Configuration
{
  /// <summary>
  /// Setup informations
  /// </summary>
  public static class SetupInformations
  {
  	private static string _setupConfigDirectory;

  	/// <summary>
  	/// Default setup configuration directory. The one containing SetupConfig.ini
  	/// </summary>
  	public static string SetupConfigDirectory
  	{
  		get
  		{
  			if (_setupConfigDirectory == null)
  			{
  				// Resolved lazily on first read. Assigning null makes the next read fall back to
  				// the assembly path again.
  				_setupConfigDirectory = PathUtils.GetCurrentAssemblyPath();
  			}
  			return _setupConfigDirectory;
  		}
  		set { _setupConfigDirectory = value; }
  	}
  }
}
