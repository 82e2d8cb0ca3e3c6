/*
 * Holds four string-valued settings for the "Default.IW.OverrideClient" group, with values
 * supplied by CommandLineProvider. Each value property reads and writes through the base class
 * indexer under a fixed key. Each value has a companion ...Property getter that wraps the entry
 * with the same key in the base Properties collection in a ParameterPropertyInfo. That wrapper is
 * built on first access and cached in a private field. A value property and its companion must use
 * the same key string, or they describe different entries.
 */
namespace Lanlavik.Configuration {

    /// <summary>
    /// These System.Configuration attributes name the settings group and the provider type used to
    /// load values for every property of the section.
    /// </summary>
    [System.Configuration.SettingsGroupNameAttribute("Default.IW.OverrideClient")]
    [System.Configuration.SettingsProviderAttribute(typeof(Lanlavik.Configuration.CommandLineProvider))]
    public class OverrideClientSection : Lanlavik.Configuration.ParameterSectionBase {

        /// <summary>
        /// Null until ClientConfigurationDefaultProperty is first read, then it keeps the same
        /// wrapper for the life of the instance; the three fields below follow the same pattern for
        /// their own keys.
        /// </summary>
        private Lanlavik.Configuration.ParameterPropertyInfo _clientConfigurationDefaultProperty = null;

        private Lanlavik.Configuration.ParameterPropertyInfo _configurationTypeDefaultProperty = null;

        private Lanlavik.Configuration.ParameterPropertyInfo _serviceQuotasModeProperty = null;

        private Lanlavik.Configuration.ParameterPropertyInfo _timeoutChangeInPercentProperty = null;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public OverrideClientSection() {
        }

        /// <summary>
        /// Hands the owner section straight to the base constructor; the parameterless constructor
        /// relies on the base's parameterless one instead.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public OverrideClientSection(Lanlavik.Configuration.ParameterSectionBase owner) : 
                base(owner) {
        }

        [SettingValue()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public string ClientConfigurationDefault {
            get {
                // The cast returns null when the stored value is null and throws
                // InvalidCastException if the entry holds anything other than a string.
                return ((string)(this["ClientConfigurationDefault"]));
            }
            set {
                this["ClientConfigurationDefault"] = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public Lanlavik.Configuration.ParameterPropertyInfo ClientConfigurationDefaultProperty {
            get {
                if ((this._clientConfigurationDefaultProperty == null)) {
                    // Built once from the Properties entry with the key used by
                    // ClientConfigurationDefault, so every caller shares one wrapper instance.
                    this._clientConfigurationDefaultProperty = new Lanlavik.Configuration.ParameterPropertyInfo(this.Properties["ClientConfigurationDefault"]);
                }
                return this._clientConfigurationDefaultProperty;
            }
        }

        [SettingValue()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public string ConfigurationTypeDefault {
            get {
                return ((string)(this["ConfigurationTypeDefault"]));
            }
            set {
                this["ConfigurationTypeDefault"] = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public Lanlavik.Configuration.ParameterPropertyInfo ConfigurationTypeDefaultProperty {
            get {
                if ((this._configurationTypeDefaultProperty == null)) {
                    this._configurationTypeDefaultProperty = new Lanlavik.Configuration.ParameterPropertyInfo(this.Properties["ConfigurationTypeDefault"]);
                }
                return this._configurationTypeDefaultProperty;
            }
        }

        /// <summary>
        /// ReadOnlyAttribute(true) is System.ComponentModel metadata for property consumers; the
        /// setter below still assigns through the same indexer as the other values.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public string ServiceQuotasMode {
            get {
                return ((string)(this["ServiceQuotasMode"]));
            }
            set {
                this["ServiceQuotasMode"] = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public Lanlavik.Configuration.ParameterPropertyInfo ServiceQuotasModeProperty {
            get {
                if ((this._serviceQuotasModeProperty == null)) {
                    this._serviceQuotasModeProperty = new Lanlavik.Configuration.ParameterPropertyInfo(this.Properties["ServiceQuotasMode"]);
                }
                return this._serviceQuotasModeProperty;
            }
        }

        /// <summary>
        /// Although the name speaks of a percentage, the value is kept and returned as a string;
        /// nothing here parses or range-checks it.
        /// </summary>
        [SettingValue()]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public string TimeoutChangeInPercent {
            get {
                return ((string)(this["TimeoutChangeInPercent"]));
            }
            set {
                this["TimeoutChangeInPercent"] = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public Lanlavik.Configuration.ParameterPropertyInfo TimeoutChangeInPercentProperty {
            get {
                if ((this._timeoutChangeInPercentProperty == null)) {
                    this._timeoutChangeInPercentProperty = new Lanlavik.Configuration.ParameterPropertyInfo(this.Properties["TimeoutChangeInPercent"]);
                }
                return this._timeoutChangeInPercentProperty;
            }
        }
    }
}
