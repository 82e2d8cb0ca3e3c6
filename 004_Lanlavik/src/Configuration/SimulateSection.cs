/*
 * Exposes a single nullable boolean setting, HasInternetConnection, in the "Default.IW.Simulate"
 * group, with values supplied by CommandLineProvider. The value goes through the base class
 * indexer under its key, and HasInternetConnectionProperty lazily wraps the matching Properties
 * entry in a cached ParameterPropertyInfo.
 */
namespace Lanlavik.Configuration {

    [System.Configuration.SettingsGroupNameAttribute("Default.IW.Simulate")]
    [System.Configuration.SettingsProviderAttribute(typeof(Lanlavik.Configuration.CommandLineProvider))]
    public class SimulateSection : Lanlavik.Configuration.ParameterSectionBase {

        private Lanlavik.Configuration.ParameterPropertyInfo _hasInternetConnectionProperty = null;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public SimulateSection() {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public SimulateSection(Lanlavik.Configuration.ParameterSectionBase owner) : 
                base(owner) {
        }

        [SettingValue()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public bool? HasInternetConnection {
            get {
                // Unboxing to bool? yields null for a null entry and the flag for a boxed bool;
                // any other stored type throws InvalidCastException.
                return ((bool?)(this["HasInternetConnection"]));
            }
            set {
                this["HasInternetConnection"] = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public Lanlavik.Configuration.ParameterPropertyInfo HasInternetConnectionProperty {
            get {
                if ((this._hasInternetConnectionProperty == null)) {
                    // Created on first read from the entry keyed "HasInternetConnection" and
                    // returned unchanged afterwards.
                    this._hasInternetConnectionProperty = new Lanlavik.Configuration.ParameterPropertyInfo(this.Properties["HasInternetConnection"]);
                }
                return this._hasInternetConnectionProperty;
            }
        }
    }
}
