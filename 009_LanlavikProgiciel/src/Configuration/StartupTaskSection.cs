/*
 * Exposes one string setting, Token, in the group Default.IP.StartupTask, with no declared
 * default, plus a lazily built ParameterPropertyInfo wrapper for it.
 */
using System;
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
	[SettingsProvider(typeof(CommandLineProvider)), SettingsGroupName("Default.IP.StartupTask")]
	public class StartupTaskSection : ParameterSectionBase
	{
		#region Fields
		private ParameterPropertyInfo _tokenProperty;
		#endregion
		
		#region Constructors
		public StartupTaskSection()
			: base() {}
		public StartupTaskSection(ParameterSectionBase owner)
			: base(owner) {}
		#endregion
		
		#region Properties
		[SettingValue()]
		public System.String Token
		{
			get { return ((System.String)(this["Token"])); }
			set { this["Token"] = value; }
		}
		public ParameterPropertyInfo TokenProperty
		{
			get
			{
				// The wrapper is built on the first read from the Properties entry named like the
				// value property, then reused.
				if ((_tokenProperty == null))
					_tokenProperty = new ParameterPropertyInfo(Properties["Token"]);
				return _tokenProperty;
			}
		}
		#endregion
	}
}
