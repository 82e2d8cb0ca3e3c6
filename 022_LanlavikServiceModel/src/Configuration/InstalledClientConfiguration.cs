namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Pairs a configuration name with its configuration type; both are plain settable properties
    /// with no validation here.
    /// </summary>
    public class InstalledClientConfiguration
    {
        /// <summary>
        /// Gets or sets the name of the configuration.
        /// </summary>
        /// <value>The name of the configuration.</value>
        public string ConfigurationName { get; set; }

        /// <summary>
        /// Gets or sets the type of the configuration.
        /// </summary>
        /// <value>The type of the configuration.</value>
        public ConfigurationType ConfigurationType { get; set; }
    }
}
