using Lanlavik.Configuration;
using System.CodeDom.Compiler;
using System.Configuration;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Section groupe 'Diagnostics'.
    /// </summary>
    [SettingsProvider(typeof(CommandLineProvider))]
    [SettingsGroupName("Default.IP.Diagnostics")]
    public class DiagnosticsSection : ParameterSectionBase
    {
        private ParameterPropertyInfo _runUIFormProxyOpenerProperty;

        private UIFormProxyOpenerSection _uIFormProxyOpener;

        /// <summary>
        /// Default constructor.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public DiagnosticsSection()
        {
        }

        /// <summary>
        /// Specific constructor.
        /// </summary>
        /// <param name="owner">Proprietary section.</param>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public DiagnosticsSection(ParameterSectionBase owner) : base(owner)
        {
        }

        /// <summary>
        /// RunUIFormProxyOpener
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? RunUIFormProxyOpener
        {
            get
            {
                return ((bool?)(this["RunUIFormProxyOpener"]));
            }
            set
            {
                this["RunUIFormProxyOpener"] = value;
            }
        }

        /// <summary>
        /// RunUIFormProxyOpener parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo RunUIFormProxyOpenerProperty
        {
            get
            {
                if ((this._runUIFormProxyOpenerProperty == null))
                {
                    this._runUIFormProxyOpenerProperty = new ParameterPropertyInfo(this.Properties["RunUIFormProxyOpener"]);
                }
                return this._runUIFormProxyOpenerProperty;
            }
        }

        /// <summary>
        /// Subsection UIFormProxyOpener.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public UIFormProxyOpenerSection UIFormProxyOpener
        {
            get
            {
                if ((this._uIFormProxyOpener == null))
                {
                    this._uIFormProxyOpener = new UIFormProxyOpenerSection(this);
                }
                return this._uIFormProxyOpener;
            }
        }
    }

    /// <summary>
    /// Section groupe 'Diagnostics/UIFormProxyOpenerSection'.
    /// </summary>
    [SettingsProvider(typeof(CommandLineProvider))]
    [SettingsGroupName("Default.IP.Diagnostics.UIFormProxyOpener")]
    public class UIFormProxyOpenerSection : ParameterSectionBase
    {
        private ParameterPropertyInfo _generateImagesProperty;

        private ParameterPropertyInfo _generatedImagesDirectoryProperty;

        private ParameterPropertyInfo _openingTimeProperty;

        private ParameterPropertyInfo _simulateTradProperty;

        private ParameterPropertyInfo _useTargetScreenSizeProperty;

        private ParameterPropertyInfo _simulateFahProperty;

        private ParameterPropertyInfo _selectedCategoryProperty;

        private ParameterPropertyInfo _quitOnFinishProperty;

        private ParameterPropertyInfo _testNavigationProperty;

        private ParameterPropertyInfo _forceVisibilitiesProperty;

        private ParameterPropertyInfo _openExpandersProperty;

        /// <summary>
        /// Default constructor.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public UIFormProxyOpenerSection()
        {
        }

        /// <summary>
        /// Specific constructor.
        /// </summary>
        /// <param name="owner">Proprietary section.</param>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public UIFormProxyOpenerSection(ParameterSectionBase owner) : base(owner)
        {
        }

        /// <summary>
        /// GenerateImages
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? GenerateImages
        {
            get
            {
                return ((bool?)(this["GenerateImages"]));
            }
            set
            {
                this["GenerateImages"] = value;
            }
        }

        /// <summary>
        /// GenerateImages parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo GenerateImagesProperty
        {
            get
            {
                if ((this._generateImagesProperty == null))
                {
                    this._generateImagesProperty = new ParameterPropertyInfo(this.Properties["GenerateImages"]);
                }
                return this._generateImagesProperty;
            }
        }

        /// <summary>
        /// GeneratedImagesDirectory
        /// </summary>
        [SettingValue]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string GeneratedImagesDirectory
        {
            get
            {
                return ((string)(this["GeneratedImagesDirectory"]));
            }
            set
            {
                this["GeneratedImagesDirectory"] = value;
            }
        }

        /// <summary>
        /// GeneratedImagesDirectory parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo GeneratedImagesDirectoryProperty
        {
            get
            {
                if ((this._generatedImagesDirectoryProperty == null))
                {
                    this._generatedImagesDirectoryProperty = new ParameterPropertyInfo(this.Properties["GeneratedImagesDirectory"]);
                }
                return this._generatedImagesDirectoryProperty;
            }
        }

        /// <summary>
        /// OpeningTime
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? OpeningTime
        {
            get
            {
                return ((bool?)(this["OpeningTime"]));
            }
            set
            {
                this["OpeningTime"] = value;
            }
        }

        /// <summary>
        /// OpeningTime parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo OpeningTimeProperty
        {
            get
            {
                if ((this._openingTimeProperty == null))
                {
                    this._openingTimeProperty = new ParameterPropertyInfo(this.Properties["OpeningTime"]);
                }
                return this._openingTimeProperty;
            }
        }

        /// <summary>
        /// SimulateTrad
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? SimulateTrad
        {
            get
            {
                return ((bool?)(this["SimulateTrad"]));
            }
            set
            {
                this["SimulateTrad"] = value;
            }
        }

        /// <summary>
        /// SimulateTrad parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo SimulateTradProperty
        {
            get
            {
                if ((this._simulateTradProperty == null))
                {
                    this._simulateTradProperty = new ParameterPropertyInfo(this.Properties["SimulateTrad"]);
                }
                return this._simulateTradProperty;
            }
        }

        /// <summary>
        /// UseTargetScreenSize
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? UseTargetScreenSize
        {
            get
            {
                return ((bool?)(this["UseTargetScreenSize"]));
            }
            set
            {
                this["UseTargetScreenSize"] = value;
            }
        }

        /// <summary>
        /// UseTargetScreenSize parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo UseTargetScreenSizeProperty
        {
            get
            {
                if ((this._useTargetScreenSizeProperty == null))
                {
                    this._useTargetScreenSizeProperty = new ParameterPropertyInfo(this.Properties["UseTargetScreenSize"]);
                }
                return this._useTargetScreenSizeProperty;
            }
        }

        /// <summary>
        /// SimulateFah
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? SimulateFah
        {
            get
            {
                return ((bool?)(this["SimulateFah"]));
            }
            set
            {
                this["SimulateFah"] = value;
            }
        }

        /// <summary>
        /// SimulateFah parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo SimulateFahProperty
        {
            get
            {
                if ((this._simulateFahProperty == null))
                {
                    this._simulateFahProperty = new ParameterPropertyInfo(this.Properties["SimulateFah"]);
                }
                return this._simulateFahProperty;
            }
        }

        /// <summary>
        /// SelectedCategory
        /// </summary>
        [SettingValue]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public string SelectedCategory
        {
            get
            {
                return ((string)(this["SelectedCategory"]));
            }
            set
            {
                this["SelectedCategory"] = value;
            }
        }

        /// <summary>
        /// SelectedCategory parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo SelectedCategoryProperty
        {
            get
            {
                if ((this._selectedCategoryProperty == null))
                {
                    this._selectedCategoryProperty = new ParameterPropertyInfo(this.Properties["SelectedCategory"]);
                }
                return this._selectedCategoryProperty;
            }
        }

        /// <summary>
        /// QuitOnFinish
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? QuitOnFinish
        {
            get
            {
                return ((bool?)(this["QuitOnFinish"]));
            }
            set
            {
                this["QuitOnFinish"] = value;
            }
        }

        /// <summary>
        /// QuitOnFinish parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo QuitOnFinishProperty
        {
            get
            {
                if ((this._quitOnFinishProperty == null))
                {
                    this._quitOnFinishProperty = new ParameterPropertyInfo(this.Properties["QuitOnFinish"]);
                }
                return this._quitOnFinishProperty;
            }
        }

        /// <summary>
        /// TestNavigation
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? TestNavigation
        {
            get
            {
                return ((bool?)(this["TestNavigation"]));
            }
            set
            {
                this["TestNavigation"] = value;
            }
        }

        /// <summary>
        /// TestNavigation parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo TestNavigationProperty
        {
            get
            {
                if ((this._testNavigationProperty == null))
                {
                    this._testNavigationProperty = new ParameterPropertyInfo(this.Properties["TestNavigation"]);
                }
                return this._testNavigationProperty;
            }
        }

        /// <summary>
        /// ForceVisibilities
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? ForceVisibilities
        {
            get
            {
                return ((bool?)(this["ForceVisibilities"]));
            }
            set
            {
                this["ForceVisibilities"] = value;
            }
        }

        /// <summary>
        /// ForceVisibilities parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo ForceVisibilitiesProperty
        {
            get
            {
                if ((this._forceVisibilitiesProperty == null))
                {
                    this._forceVisibilitiesProperty = new ParameterPropertyInfo(this.Properties["ForceVisibilities"]);
                }
                return this._forceVisibilitiesProperty;
            }
        }

        /// <summary>
        /// OpenExpanders
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("false")]
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public bool? OpenExpanders
        {
            get
            {
                return ((bool?)(this["OpenExpanders"]));
            }
            set
            {
                this["OpenExpanders"] = value;
            }
        }

        /// <summary>
        /// OpenExpanders parameter. 
        /// This property allows getting detailed information about the parameter.
        /// </summary>
        [GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ParameterPropertyInfo OpenExpandersProperty
        {
            get
            {
                if ((this._openExpandersProperty == null))
                {
                    this._openExpandersProperty = new ParameterPropertyInfo(this.Properties["OpenExpanders"]);
                }
                return this._openExpandersProperty;
            }
        }
    }
}
