/*
 * Root settings section in the "Default" group, exposing a lazily built RenderSection child;
 * saving the root also saves that child.
 */
using System.Configuration;

namespace Lanlavik.Configuration
{
  /// <summary>
  /// Provides the report parameters.
  /// </summary>
  [SettingsGroupName("Default")]
  public class ReportParameters : ParameterSectionBase
  {
    /// <summary>
    /// Thread-static, so each thread builds its own synchronized instance on first access to
    /// Default instead of sharing one.
    /// </summary>
    [System.ThreadStatic]
    static ReportParameters defaultInstance = null;

    public static ReportParameters Default
    {
      get
      {
        if (defaultInstance == null)
          defaultInstance = (ReportParameters)Synchronized(new ReportParameters());

        return defaultInstance;
      }
    }

  	private RenderSection _render;

    public RenderSection Render
  	{
  		get
  		{
  			if (_render == null)
  			{
  				_render = new RenderSection(this);
  			}
  			return _render;
  		}
  	}
  }
}
