// Stands in for Serilog.Settings.AppSettings (not served by the package registry): ReadFrom.AppSettings(),
// which configures a logger from the <appSettings> keys prefixed "serilog:". Only the minimum level key is read.
using System;
using System.Configuration;
using Serilog.Configuration;
using Serilog.Events;

namespace Serilog
{
    public static class AppSettingsLoggerConfigurationExtensions
    {
        private const string MinimumLevelKey = "serilog:minimum-level";

        public static LoggerConfiguration AppSettings(this LoggerSettingsConfiguration settingConfiguration)
        {
            if (settingConfiguration == null) throw new ArgumentNullException(nameof(settingConfiguration));
            return settingConfiguration.Settings(new AppSettingsSettings());
        }

        private sealed class AppSettingsSettings : ILoggerSettings
        {
            public void Configure(LoggerConfiguration loggerConfiguration)
            {
                string level = ConfigurationManager.AppSettings[MinimumLevelKey];
                LogEventLevel minimumLevel;
                if (!string.IsNullOrEmpty(level) && Enum.TryParse(level, true, out minimumLevel))
                {
                    loggerConfiguration.MinimumLevel.Is(minimumLevel);
                }
            }
        }
    }
}
