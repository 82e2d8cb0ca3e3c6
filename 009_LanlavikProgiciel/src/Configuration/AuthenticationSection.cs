using System;
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
	/// <summary>
	/// Read under "Default.IP.Authentication": who runs the command line.
	/// </summary>
	[SettingsGroupName("Default.IP.Authentication"), SettingsProvider(typeof(CommandLineProvider))]
	public class AuthenticationSection : ParameterSectionBase
	{
		#region Constructors
		public AuthenticationSection()
			: base() {}
		public AuthenticationSection(ParameterSectionBase owner)
			: base(owner) {}
		#endregion

		#region Properties
		/// <summary>
		/// Login of the user; no default.
		/// </summary>
		[SettingValue()]
		public System.String Login
		{
			get { return ((System.String)(this["Login"])); }
			set { this["Login"] = value; }
		}
		#endregion
	}
}
