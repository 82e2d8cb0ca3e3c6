using System;
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
	/// <summary>
	/// Section read under "Default.IP.Action": the job asked on the command line (/IP.Action.Type=StartupTask), one of
	/// <see cref="CommandLineActionType"/>.
	/// </summary>
	[SettingsProvider(typeof(CommandLineProvider)), SettingsGroupName("Default.IP.Action")]
	public class ActionSection : ParameterSectionBase
	{
		public ActionSection()
			: base() {}
		public ActionSection(ParameterSectionBase owner)
			: base(owner) {}

		[SettingValue()]
		public System.String Type
		{
			get { return ((System.String)(this["Type"])); }
			set { this["Type"] = value; }
		}
	}
}
