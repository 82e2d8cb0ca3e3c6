using System;
using System.Configuration;
using System.Configuration.Provider;
using System.Security.Permissions;
using Lanlavik.Configuration;
using Lanlavik.Progiciel.Configuration;
namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier
{
    /// <summary>
    /// VisualTreeAnalyzerSection
    /// <para>Paramètres de l'arbre visuel d'une fenêtre</para>
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(ApplicationIHMProvider))]
    [global::System.Configuration.SettingsGroupName("Default.VisualTreeAnalyzer")]
    public class VisualTreeAnalyzerSection : ParameterSectionBase
    {
        private ParameterPropertyInfo _blackListedControlsProperty;
        private ParameterPropertyInfo _mappingRepository_ConnectionStringProperty;
        #region Constructors
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.3.0")]
        public VisualTreeAnalyzerSection()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.3.0")]
        public VisualTreeAnalyzerSection(ParameterSectionBase owner)
            : base(owner)
        {
        }

        #endregion Constructors

        #region Parameters properties

        /// <summary>
        /// BlackListedControls
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("Polygon;ScrollViewer;ExtendedScrollViewer;ItemsSwapper;TaskBarGrid;ToolBarActionControl;" +
            "Border;ApplicationControl;ExtendedRibbonGroup;*Form;Grid;Main;StackPanel;TablePanel;TableRow;ContentPresenter;Ellipse;" +
            "DataGridRow;ItemsPresenter;ExtendedDataGridIsSelectedCheckBox")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.3.0")]
        [SettingValueAttribute]
        public string BlackListedControls
        {
            get
            {
                return ((string)(this["BlackListedControls"]));
            }
            set
            {
                this["BlackListedControls"] = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.3.0")]
        public ParameterPropertyInfo BlackListedControlsProperty
        {
            get
            {
                if (_blackListedControlsProperty == null)
                {
                    _blackListedControlsProperty = new ParameterPropertyInfo(base.Properties["BlackListedControls"]);
                }
                return _blackListedControlsProperty;
            }
        }

        /// <summary>
        /// MappingRepository_ConnectionString
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("Server=sqlserver.example\\SQLINSTANCE;Database=TDPD_MappingRepository;User Id=<user>;Password=<password>")]
        [SettingValueAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.3.0")]
        public string MappingRepository_ConnectionString
        {
            get
            {
                return ((string)(this["MappingRepository_ConnectionString"]));
            }
            set
            {
                this["MappingRepository_ConnectionString"] = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.3.0")]
        public ParameterPropertyInfo MappingRepository_ConnectionStringProperty
        {
            get
            {
                if (_mappingRepository_ConnectionStringProperty == null)
                {
                    _mappingRepository_ConnectionStringProperty = new ParameterPropertyInfo(base.Properties["MappingRepository_ConnectionString"]);
                }
                return _mappingRepository_ConnectionStringProperty;
            }
        }
        #endregion Parameters properties
    }

    /// <summary>
    /// BenderIdentifierParameters
    /// <para>Paramètres de l'outil Bender Identifier </para>
    /// </summary>
    [global::System.Configuration.SettingsGroupName("Default")]
    public class BenderIdentifierParameters : ParameterSectionBase
    {
        [global::System.ThreadStatic()]
        private static BenderIdentifierParameters defaultInstance;
        private VisualTreeAnalyzerSection _visualTreeAnalyzer;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.3.0")]
        public static BenderIdentifierParameters Default
        {
            get
            {
                if ((defaultInstance == null))
                {
                    defaultInstance = ((BenderIdentifierParameters)(global::System.Configuration.SettingsBase.Synchronized(new BenderIdentifierParameters())));
                }
                return defaultInstance;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.3.0")]
        public VisualTreeAnalyzerSection VisualTreeAnalyzer
        {
            get
            {
                if ((_visualTreeAnalyzer == null))
                {
                    _visualTreeAnalyzer = new VisualTreeAnalyzerSection(this);
                }
                return _visualTreeAnalyzer;
            }
        }
    }
}
