using System;
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
	/// <summary>
	/// Interface settings of the IP client, read under "Default.IP.UI": the layout of the main window kept per user and
	/// computer, and the theme given on the command line.
	/// </summary>
	[SettingsGroupName("Default.IP.UI")]
	public class UISection : ParameterSectionBase
	{
		public UISection()
			: base() {}
		public UISection(ParameterSectionBase owner)
			: base(owner) {}

		/// <summary>Theme asked for on the command line.</summary>
		[SettingsProvider(typeof(CommandLineProvider)), SettingValue()]
		public string Theme
		{
			get { return (string)this["Theme"]; }
			set { this["Theme"] = value; }
		}

		[SettingsProvider(typeof(UserComputerApplicationProvider)), SettingValue()]
		public string Skin
		{
			get { return (string)this["Skin"]; }
			set { this["Skin"] = value; }
		}

		/// <summary>Interface model given by the setup.</summary>
		[SettingsProvider(typeof(ApplicationIHMProvider)), SettingValue()]
		public string ApplicationModelDefault
		{
			get { return (string)this["ApplicationModelDefault"]; }
			set { this["ApplicationModelDefault"] = value; }
		}

		/// <summary>Interface model chosen by the user.</summary>
		[SettingsProvider(typeof(UserComputerApplicationProvider)), SettingValue()]
		public string ApplicationModelUser
		{
			get { return (string)this["ApplicationModelUser"]; }
			set { this["ApplicationModelUser"] = value; }
		}

		/// <summary>Interface model imposed over the user's choice.</summary>
		[SettingsProvider(typeof(ApplicationIHMProvider)), SettingValue()]
		public string ApplicationModelPriority
		{
			get { return (string)this["ApplicationModelPriority"]; }
			set { this["ApplicationModelPriority"] = value; }
		}

		[SettingsProvider(typeof(UserComputerApplicationProvider)), SettingValue(), DefaultSettingValue("False")]
		public bool? ShowQuickAccessToolbarOnTop
		{
			get { return (bool?)this["ShowQuickAccessToolbarOnTop"]; }
			set { this["ShowQuickAccessToolbarOnTop"] = value; }
		}

		[SettingsProvider(typeof(UserComputerApplicationProvider)), SettingValue(), DefaultSettingValue("False")]
		public bool? IsMainMenuDocked
		{
			get { return (bool?)this["IsMainMenuDocked"]; }
			set { this["IsMainMenuDocked"] = value; }
		}

		[SettingsProvider(typeof(UserComputerApplicationProvider)), SettingValue(), DefaultSettingValue("True")]
		public bool? IsTaskBarDocked
		{
			get { return (bool?)this["IsTaskBarDocked"]; }
			set { this["IsTaskBarDocked"] = value; }
		}

		[SettingsProvider(typeof(UserComputerApplicationProvider)), SettingValue(), DefaultSettingValue("False")]
		public bool? IsRibbonMinimized
		{
			get { return (bool?)this["IsRibbonMinimized"]; }
			set { this["IsRibbonMinimized"] = value; }
		}

		[SettingsProvider(typeof(UserComputerApplicationProvider)), SettingValue()]
		public double? TaskBarSize
		{
			get { return (double?)this["TaskBarSize"]; }
			set { this["TaskBarSize"] = value; }
		}

		[SettingsProvider(typeof(UserComputerApplicationProvider)), SettingValue()]
		public string LastPanelMode
		{
			get { return (string)this["LastPanelMode"]; }
			set { this["LastPanelMode"] = value; }
		}

		[SettingsProvider(typeof(UserComputerApplicationProvider)), SettingValue()]
		public string LastPanelOrientation
		{
			get { return (string)this["LastPanelOrientation"]; }
			set { this["LastPanelOrientation"] = value; }
		}
	}
}
