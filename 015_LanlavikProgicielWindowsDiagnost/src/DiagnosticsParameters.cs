#pragma warning disable 1591

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    using Lanlavik.Configuration;
    using System;
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    
    
    /// <summary>
    /// Section groupe 'Default'.
    /// </summary>
    [SettingsGroupName("Default")]
    public class DiagnosticsParameters : ParameterSectionBase
    {
        
        [ThreadStatic()]
        private static DiagnosticsParameters defaultInstance;

        private DiagnosticsSection _diagnostics;

        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public static DiagnosticsParameters Default
        {
            get
            {
                if ((defaultInstance == null))
                {
                    defaultInstance = ((DiagnosticsParameters)(SettingsBase.Synchronized(new DiagnosticsParameters())));
                }
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Subsection Diagnostics.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public DiagnosticsSection Diagnostics
        {
            get
            {
                if ((this._diagnostics == null))
                {
                    this._diagnostics = new DiagnosticsSection(this);
                }
                return this._diagnostics;
            }
        }
    }
}
#pragma warning restore 1591
