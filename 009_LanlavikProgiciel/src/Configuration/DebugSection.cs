using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
	/// <summary>
	/// Read under "Default.IP.Debug": values a developer gives on the command line to force a startup case.
	/// </summary>
	[SettingsProvider(typeof(CommandLineProvider)), SettingsGroupName("Default.IP.Debug")]
	public class DebugSection : ParameterSectionBase
	{
		private DebugStartupSection _startup;

		public DebugSection()
			: base() {}
		public DebugSection(ParameterSectionBase owner)
			: base(owner) {}

		/// <summary>
		/// Section "Default.IP.Debug.Startup".
		/// </summary>
		public DebugStartupSection Startup
		{
			get
			{
				if (_startup == null)
				{
					_startup = new DebugStartupSection(this);
				}
				return _startup;
			}
		}
	}

	/// <summary>
	/// Read under "Default.IP.Debug.Startup": each value, when given, overrides what the configuration decides at startup.
	/// </summary>
	[SettingsProvider(typeof(CommandLineProvider)), SettingsGroupName("Default.IP.Debug.Startup")]
	public class DebugStartupSection : ParameterSectionBase
	{
		public DebugStartupSection()
			: base() {}
		public DebugStartupSection(ParameterSectionBase owner)
			: base(owner) {}

		/// <summary>The application counts as hosted (or not), whatever the hosting type.</summary>
		[SettingValue()]
		public System.Boolean? IsHosted
		{
			get { return (System.Boolean?)(this["IsHosted"]); }
			set { this["IsHosted"] = value; }
		}

		/// <summary>Sending a forgotten password by e-mail is allowed (or not), whatever the server says.</summary>
		[SettingValue()]
		public System.Boolean? IsPasswordSendingEnabled
		{
			get { return (System.Boolean?)(this["IsPasswordSendingEnabled"]); }
			set { this["IsPasswordSendingEnabled"] = value; }
		}

		/// <summary>The domain list comes back empty (or not), to test the first startup.</summary>
		[SettingValue()]
		public System.Boolean? NoDomainsFound
		{
			get { return (System.Boolean?)(this["NoDomainsFound"]); }
			set { this["NoDomainsFound"] = value; }
		}
	}
}
