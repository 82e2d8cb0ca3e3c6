/*
 * Exposes two test settings in the group Default.IP.Test: a nullable UseDemoServices flag and a
 * RuntimeEnvironment string. Each has a companion accessor that builds a ParameterPropertyInfo
 * from the same-named Properties entry on first read and caches it.
 */
using System;
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
	[SettingsProvider(typeof(CommandLineProvider)), SettingsGroupName("Default.IP.Test")]
	public class TestSection : ParameterSectionBase
	{
		#region Fields
		private ParameterPropertyInfo _useDemoServicesProperty;
		private ParameterPropertyInfo _runtimeEnvironmentProperty;
		#endregion
		
		#region Constructors
		public TestSection()
			: base() {}
		public TestSection(ParameterSectionBase owner)
			: base(owner) {}
		#endregion
		
		#region Properties
		/// <summary>
		/// The default text "false" keeps demo services off unless a value is supplied.
		/// </summary>
		[SettingValue(), global::System.Configuration.DefaultSettingValue("false")]
		public System.Boolean? UseDemoServices
		{
			// The unboxing cast returns null for a null entry and throws InvalidCastException if
			// the stored object is not a boxed bool.
			get { return (System.Boolean?)(this["UseDemoServices"]); }
			set { this["UseDemoServices"] = value; }
		}
		public ParameterPropertyInfo UseDemoServicesProperty
		{
			get
			{
				if ((_useDemoServicesProperty == null))
					_useDemoServicesProperty = new ParameterPropertyInfo(Properties["UseDemoServices"]);
				return _useDemoServicesProperty;
			}
		}
		
		[SettingValue()]
		public System.String RuntimeEnvironment
		{
			get { return ((System.String)(this["RuntimeEnvironment"])); }
			set { this["RuntimeEnvironment"] = value; }
		}
		public ParameterPropertyInfo RuntimeEnvironmentProperty
		{
			get
			{
				// Same lazy pattern; the key has to match the one in RuntimeEnvironment.
				if ((_runtimeEnvironmentProperty == null))
					_runtimeEnvironmentProperty = new ParameterPropertyInfo(Properties["RuntimeEnvironment"]);
				return _runtimeEnvironmentProperty;
			}
		}
		#endregion
	}
}
