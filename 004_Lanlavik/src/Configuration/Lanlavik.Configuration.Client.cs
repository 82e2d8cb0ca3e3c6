#pragma warning disable CA1307

namespace Lanlavik.Configuration
{
	// Do not change this file directly
	// This class allows the strongly typed access to Lanlavik.Configuration.Client namespace)
	//

	[System.Configuration.SettingsGroupName("Default.Client")]
	[System.Configuration.SettingsProvider(typeof(SetupProvider))]
	public class ClientSection : ParameterSectionBase
	{
		/// <summary>
		/// Default constructor. 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ClientSection() : base() 
		{
		}
		/// <summary>
		/// Reinto constructor. 
		/// Initializes all properties to null reference or to default value if the property has a default value. 
		/// </summary>
		/// <param name="owner">The section instance that is Owner of the group.</param>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ClientSection(ParameterSectionBase owner) : base(owner) 
		{
		}

		private ParameterPropertyInfo _clientConfigurationDefaultProperty;
		private ParameterPropertyInfo _configurationTypeDefaultProperty;
		private ParameterPropertyInfo _installDateProperty;
		private ParameterPropertyInfo _applicationParamsDirectoryPathProperty;
		private ParameterPropertyInfo _radicalApplicationProperty;
		private ParameterPropertyInfo _interopDllProperty;
		private ParameterPropertyInfo _useBellatroLicenceDirectlyFromClientProperty;
		private ParameterPropertyInfo _bellatroSetupVersionProperty;
		private ParameterPropertyInfo _requerySuggestedModeProperty;
		private ParameterPropertyInfo _retryServiceCallOnTimeoutExceptionProperty;
		private ParameterPropertyInfo _tempConfigDirectoryPathProperty;
		private ParameterPropertyInfo _enableRollingLogProperty;
		private ParameterPropertyInfo _enableApplicationInformationsForTextLogProperty;
		private ParameterPropertyInfo _enableAppInsightsNotificationsProperty;
		private ParameterPropertyInfo _appInsightsInstrumentationKeyProperty;
		private ParameterPropertyInfo _serviceQuotasModeProperty;
		private ParameterPropertyInfo _timeoutChangeInPercentProperty;
		private ParameterPropertyInfo _activateWebAPIAuthenticationProperty;
		private ParameterPropertyInfo _webApiBaseAddressProperty;
		private ParameterPropertyInfo _installationLanguageProperty;
		private ParameterPropertyInfo _downloadEnabledProperty;
		private ParameterPropertyInfo _downloadServerProperty;
		private ParameterPropertyInfo _notificationModeProperty;
		private ParameterPropertyInfo _closeNetTcpChannelsAfterCallProperty; 
		
		/// <summary>
		/// Gets value of the ClientConfigurationDefault property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string ClientConfigurationDefault {
			get {
				return ((string)(this["ClientConfigurationDefault"]));
			}
			set {
			this["ClientConfigurationDefault"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the ClientConfigurationDefault property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo ClientConfigurationDefaultProperty {
			get {
			if ((_clientConfigurationDefaultProperty == null)) {
				_clientConfigurationDefaultProperty = new ParameterPropertyInfo(this.Properties["ClientConfigurationDefault"]);
			}
			return _clientConfigurationDefaultProperty;
			}
		}
		/// <summary>
		/// Gets value of the ConfigurationTypeDefault property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string ConfigurationTypeDefault {
			get {
				return ((string)(this["ConfigurationTypeDefault"]));
			}
			set {
			this["ConfigurationTypeDefault"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the ConfigurationTypeDefault property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo ConfigurationTypeDefaultProperty {
			get {
			if ((_configurationTypeDefaultProperty == null)) {
				_configurationTypeDefaultProperty = new ParameterPropertyInfo(this.Properties["ConfigurationTypeDefault"]);
			}
			return _configurationTypeDefaultProperty;
			}
		}
		/// <summary>
		/// Gets value of the InstallDate property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public System.DateTime? InstallDate {
			get {
				return ((System.DateTime?)(this["InstallDate"]));
			}
			set {
			this["InstallDate"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the InstallDate property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo InstallDateProperty {
			get {
			if ((_installDateProperty == null)) {
				_installDateProperty = new ParameterPropertyInfo(this.Properties["InstallDate"]);
			}
			return _installDateProperty;
			}
		}
		/// <summary>
		/// Gets value of the ApplicationParamsDirectoryPath property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string ApplicationParamsDirectoryPath {
			get {
				return ((string)(this["ApplicationParamsDirectoryPath"]));
			}
			set {
			this["ApplicationParamsDirectoryPath"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the ApplicationParamsDirectoryPath property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo ApplicationParamsDirectoryPathProperty {
			get {
			if ((_applicationParamsDirectoryPathProperty == null)) {
				_applicationParamsDirectoryPathProperty = new ParameterPropertyInfo(this.Properties["ApplicationParamsDirectoryPath"]);
			}
			return _applicationParamsDirectoryPathProperty;
			}
		}
		/// <summary>
		/// Gets value of the RadicalApplication property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string RadicalApplication {
			get {
				return ((string)(this["RadicalApplication"]));
			}
			set {
			this["RadicalApplication"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the RadicalApplication property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo RadicalApplicationProperty {
			get {
			if ((_radicalApplicationProperty == null)) {
				_radicalApplicationProperty = new ParameterPropertyInfo(this.Properties["RadicalApplication"]);
			}
			return _radicalApplicationProperty;
			}
		}
		/// <summary>
		/// Gets value of the InteropDll property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string InteropDll {
			get {
				return ((string)(this["InteropDll"]));
			}
			set {
			this["InteropDll"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the InteropDll property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo InteropDllProperty {
			get {
			if ((_interopDllProperty == null)) {
				_interopDllProperty = new ParameterPropertyInfo(this.Properties["InteropDll"]);
			}
			return _interopDllProperty;
			}
		}
		/// <summary>
		/// Gets value of the UseBellatroLicenceDirectlyFromClient property.
		/// </summary>
		[SettingValue]
		[global::System.Configuration.DefaultSettingValue("True")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public bool? UseBellatroLicenceDirectlyFromClient {
			get {
				return ((bool?)(this["UseBellatroLicenceDirectlyFromClient"]));
			}
			set {
			this["UseBellatroLicenceDirectlyFromClient"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the UseBellatroLicenceDirectlyFromClient property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo UseBellatroLicenceDirectlyFromClientProperty {
			get {
			if ((_useBellatroLicenceDirectlyFromClientProperty == null)) {
				_useBellatroLicenceDirectlyFromClientProperty = new ParameterPropertyInfo(this.Properties["UseBellatroLicenceDirectlyFromClient"]);
			}
			return _useBellatroLicenceDirectlyFromClientProperty;
			}
		}
		/// <summary>
		/// Gets value of the BellatroSetupVersion property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string BellatroSetupVersion {
			get {
				return ((string)(this["BellatroSetupVersion"]));
			}
			set {
			this["BellatroSetupVersion"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the BellatroSetupVersion property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo BellatroSetupVersionProperty {
			get {
			if ((_bellatroSetupVersionProperty == null)) {
				_bellatroSetupVersionProperty = new ParameterPropertyInfo(this.Properties["BellatroSetupVersion"]);
			}
			return _bellatroSetupVersionProperty;
			}
		}
		/// <summary>
		/// Gets value of the RequerySuggestedMode property.
		/// </summary>
		[SettingValue]
		[global::System.Configuration.DefaultSettingValue("Auto")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string RequerySuggestedMode {
			get {
				return ((string)(this["RequerySuggestedMode"]));
			}
			set {
			this["RequerySuggestedMode"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the RequerySuggestedMode property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo RequerySuggestedModeProperty {
			get {
			if ((_requerySuggestedModeProperty == null)) {
				_requerySuggestedModeProperty = new ParameterPropertyInfo(this.Properties["RequerySuggestedMode"]);
			}
			return _requerySuggestedModeProperty;
			}
		}
		/// <summary>
		/// Gets value of the RetryServiceCallOnTimeoutException property.
		/// </summary>
		[SettingValue]
		[global::System.Configuration.DefaultSettingValue("False")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public bool? RetryServiceCallOnTimeoutException {
			get {
				return ((bool?)(this["RetryServiceCallOnTimeoutException"]));
			}
			set {
			this["RetryServiceCallOnTimeoutException"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the RetryServiceCallOnTimeoutException property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo RetryServiceCallOnTimeoutExceptionProperty {
			get {
			if ((_retryServiceCallOnTimeoutExceptionProperty == null)) {
				_retryServiceCallOnTimeoutExceptionProperty = new ParameterPropertyInfo(this.Properties["RetryServiceCallOnTimeoutException"]);
			}
			return _retryServiceCallOnTimeoutExceptionProperty;
			}
		}
		/// <summary>
		/// Gets value of the TempConfigDirectoryPath property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.Configuration.DefaultSettingValue("C:\\temp")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string TempConfigDirectoryPath {
			get {
				return ((string)(this["TempConfigDirectoryPath"]));
			}
			set {
			this["TempConfigDirectoryPath"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the TempConfigDirectoryPath property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo TempConfigDirectoryPathProperty {
			get {
			if ((_tempConfigDirectoryPathProperty == null)) {
				_tempConfigDirectoryPathProperty = new ParameterPropertyInfo(this.Properties["TempConfigDirectoryPath"]);
			}
			return _tempConfigDirectoryPathProperty;
			}
		}
		/// <summary>
		/// Gets value of the EnableRollingLog property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.Configuration.DefaultSettingValue("False")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public bool? EnableRollingLog {
			get {
				return ((bool?)(this["EnableRollingLog"]));
			}
			set {
			this["EnableRollingLog"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the EnableRollingLog property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo EnableRollingLogProperty {
			get {
			if ((_enableRollingLogProperty == null)) {
				_enableRollingLogProperty = new ParameterPropertyInfo(this.Properties["EnableRollingLog"]);
			}
			return _enableRollingLogProperty;
			}
		}
		/// <summary>
		/// Gets value of the EnableApplicationInformationsForTextLog property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.Configuration.DefaultSettingValue("False")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public bool? EnableApplicationInformationsForTextLog {
			get {
				return ((bool?)(this["EnableApplicationInformationsForTextLog"]));
			}
			set {
			this["EnableApplicationInformationsForTextLog"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the EnableApplicationInformationsForTextLog property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo EnableApplicationInformationsForTextLogProperty {
			get {
			if ((_enableApplicationInformationsForTextLogProperty == null)) {
				_enableApplicationInformationsForTextLogProperty = new ParameterPropertyInfo(this.Properties["EnableApplicationInformationsForTextLog"]);
			}
			return _enableApplicationInformationsForTextLogProperty;
			}
		}
		/// <summary>
		/// Gets value of the EnableAppInsightsNotifications property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.Configuration.DefaultSettingValue("False")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public bool? EnableAppInsightsNotifications {
			get {
				return ((bool?)(this["EnableAppInsightsNotifications"]));
			}
			set {
			this["EnableAppInsightsNotifications"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the EnableAppInsightsNotifications property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo EnableAppInsightsNotificationsProperty {
			get {
			if ((_enableAppInsightsNotificationsProperty == null)) {
				_enableAppInsightsNotificationsProperty = new ParameterPropertyInfo(this.Properties["EnableAppInsightsNotifications"]);
			}
			return _enableAppInsightsNotificationsProperty;
			}
		}
		/// <summary>
		/// Gets value of the AppInsightsInstrumentationKey property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string AppInsightsInstrumentationKey {
			get {
				return ((string)(this["AppInsightsInstrumentationKey"]));
			}
			set {
			this["AppInsightsInstrumentationKey"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the AppInsightsInstrumentationKey property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo AppInsightsInstrumentationKeyProperty {
			get {
			if ((_appInsightsInstrumentationKeyProperty == null)) {
				_appInsightsInstrumentationKeyProperty = new ParameterPropertyInfo(this.Properties["AppInsightsInstrumentationKey"]);
			}
			return _appInsightsInstrumentationKeyProperty;
			}
		}
		/// <summary>
		/// Gets value of the ServiceQuotasMode property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string ServiceQuotasMode {
			get {
				return ((string)(this["ServiceQuotasMode"]));
			}
			set {
			this["ServiceQuotasMode"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the ServiceQuotasMode property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo ServiceQuotasModeProperty {
			get {
			if ((_serviceQuotasModeProperty == null)) {
				_serviceQuotasModeProperty = new ParameterPropertyInfo(this.Properties["ServiceQuotasMode"]);
			}
			return _serviceQuotasModeProperty;
			}
		}
		/// <summary>
		/// Gets value of the TimeoutChangeInPercent property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string TimeoutChangeInPercent {
			get {
				return ((string)(this["TimeoutChangeInPercent"]));
			}
			set {
			this["TimeoutChangeInPercent"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the TimeoutChangeInPercent property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo TimeoutChangeInPercentProperty {
			get {
			if ((_timeoutChangeInPercentProperty == null)) {
				_timeoutChangeInPercentProperty = new ParameterPropertyInfo(this.Properties["TimeoutChangeInPercent"]);
			}
			return _timeoutChangeInPercentProperty;
			}
		}
		/// <summary>
		/// Gets value of the ActivateWebAPIAuthentication property.
		/// Description=Active l'authentification des requêtes à destination de la Web API.
		///ShortTitle=Active l'authentification API
		///
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.Configuration.DefaultSettingValue("True")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public bool? ActivateWebAPIAuthentication {
			get {
				return ((bool?)(this["ActivateWebAPIAuthentication"]));
			}
			set {
			this["ActivateWebAPIAuthentication"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the ActivateWebAPIAuthentication property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo ActivateWebAPIAuthenticationProperty {
			get {
			if ((_activateWebAPIAuthenticationProperty == null)) {
				_activateWebAPIAuthenticationProperty = new ParameterPropertyInfo(this.Properties["ActivateWebAPIAuthentication"]);
			}
			return _activateWebAPIAuthenticationProperty;
			}
		}
		/// <summary>
		/// Gets value of the WebApiBaseAddress property.
		/// Description=Permet de modifier l'adresse d'invocation de la Web API. Syntaxe: http://&lt;serveur&gt;:&lt;port&gt;
		///ShortTitle=Adresse Web API
		///
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string WebApiBaseAddress {
			get {
				return ((string)(this["WebApiBaseAddress"]));
			}
			set {
			this["WebApiBaseAddress"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the WebApiBaseAddress property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo WebApiBaseAddressProperty {
			get {
			if ((_webApiBaseAddressProperty == null)) {
				_webApiBaseAddressProperty = new ParameterPropertyInfo(this.Properties["WebApiBaseAddress"]);
			}
			return _webApiBaseAddressProperty;
			}
		}
		/// <summary>
		/// Gets value of the InstallationLanguage property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string InstallationLanguage {
			get {
				return ((string)(this["InstallationLanguage"]));
			}
			set {
			this["InstallationLanguage"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the InstallationLanguage property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo InstallationLanguageProperty {
			get {
			if ((_installationLanguageProperty == null)) {
				_installationLanguageProperty = new ParameterPropertyInfo(this.Properties["InstallationLanguage"]);
			}
			return _installationLanguageProperty;
			}
		}
		/// <summary>
		/// Gets value of the DownloadEnabled property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.Configuration.DefaultSettingValue("True")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public bool? DownloadEnabled {
			get {
				return ((bool?)(this["DownloadEnabled"]));
			}
			set {
			this["DownloadEnabled"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the DownloadEnabled property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo DownloadEnabledProperty {
			get {
			if ((_downloadEnabledProperty == null)) {
				_downloadEnabledProperty = new ParameterPropertyInfo(this.Properties["DownloadEnabled"]);
			}
			return _downloadEnabledProperty;
			}
		}
		/// <summary>
		/// Gets value of the DownloadServer property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.Configuration.DefaultSettingValue("Local")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string DownloadServer {
			get {
				return ((string)(this["DownloadServer"]));
			}
			set {
			this["DownloadServer"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the DownloadServer property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo DownloadServerProperty {
			get {
			if ((_downloadServerProperty == null)) {
				_downloadServerProperty = new ParameterPropertyInfo(this.Properties["DownloadServer"]);
			}
			return _downloadServerProperty;
			}
		}
		/// <summary>
		/// Gets value of the NotificationMode property.
		/// </summary>
		[SettingValue]
		[System.ComponentModel.ReadOnly(true)]
		[global::System.Configuration.DefaultSettingValue("Normal")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public string NotificationMode {
			get {
				return ((string)(this["NotificationMode"]));
			}
			set {
			this["NotificationMode"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the NotificationMode property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo NotificationModeProperty {
			get {
			if ((_notificationModeProperty == null)) {
				_notificationModeProperty = new ParameterPropertyInfo(this.Properties["NotificationMode"]);
			}
			return _notificationModeProperty;
			}
		}
		/// <summary>
		/// Gets value of the CloseNetTcpChannelsAfterCall property.
		/// </summary>
		[SettingValue]
		[global::System.Configuration.DefaultSettingValue("False")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public bool? CloseNetTcpChannelsAfterCall {
			get {
				return ((bool?)(this["CloseNetTcpChannelsAfterCall"]));
			}
			set {
			this["CloseNetTcpChannelsAfterCall"] = value;
			}
		}
		/// <summary>
		/// Gets the <see cref="ParameterPropertyInfo"/> instance of the CloseNetTcpChannelsAfterCall property.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
		public ParameterPropertyInfo CloseNetTcpChannelsAfterCallProperty {
			get {
			if ((_closeNetTcpChannelsAfterCallProperty == null)) {
				_closeNetTcpChannelsAfterCallProperty = new ParameterPropertyInfo(this.Properties["CloseNetTcpChannelsAfterCall"]);
			}
			return _closeNetTcpChannelsAfterCallProperty;
			}
		}
	}
}
#pragma warning restore CA1307
