using System;
using System.Configuration;
using Lanlavik.Configuration;
using Lanlavik.Progiciel.Configuration;

namespace Lanlavik.Progiciel
{
    /// <summary>
    /// Diagnostics parameters of the IP client (group "Default").
    /// </summary>
    [SettingsGroupName("Default")]
    public class DiagnosticsParameters : ParameterSectionBase
    {
        [ThreadStatic]
        private static DiagnosticsParameters defaultInstance;

        private AppInsightsServiceConfigurationSection _lastAppInsightsServiceConfiguration;

        /// <summary>
        /// Default instance (one per thread).
        /// </summary>
        public static DiagnosticsParameters Default
        {
            get
            {
                if (defaultInstance == null)
                {
                    defaultInstance = (DiagnosticsParameters)SettingsBase.Synchronized(new DiagnosticsParameters());
                }
                return defaultInstance;
            }
        }

        /// <summary>
        /// Section "Default.IP.LastAppInsightsServiceConfiguration": the Application Insights settings last received from the server.
        /// </summary>
        public AppInsightsServiceConfigurationSection LastAppInsightsServiceConfiguration
        {
            get
            {
                if (_lastAppInsightsServiceConfiguration == null)
                {
                    _lastAppInsightsServiceConfiguration = new AppInsightsServiceConfigurationSection(this);
                }
                return _lastAppInsightsServiceConfiguration;
            }
        }
    }

    /// <summary>
    /// Application Insights settings of the server, kept on the machine (ProgicielComputerInformations.config) for the next start.
    /// </summary>
    [SettingsProvider(typeof(ComputerApplicationProvider)), SettingsGroupName("Default.IP.LastAppInsightsServiceConfiguration")]
    public class AppInsightsServiceConfigurationSection : ParameterSectionBase
    {
        public AppInsightsServiceConfigurationSection()
            : base() {}
        public AppInsightsServiceConfigurationSection(ParameterSectionBase owner)
            : base(owner) {}

        /// <summary>The traces are sent to Application Insights.</summary>
        [SettingValue()]
        public System.Boolean? EnableNotifications
        {
            get { return (System.Boolean?)(this["EnableNotifications"]); }
            set { this["EnableNotifications"] = value; }
        }

        /// <summary>Instrumentation key given by the server (empty: none).</summary>
        [SettingValue()]
        public System.String InstrumentationKey
        {
            get { return (System.String)(this["InstrumentationKey"]); }
            set { this["InstrumentationKey"] = value; }
        }
    }
}
