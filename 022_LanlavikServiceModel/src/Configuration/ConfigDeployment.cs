using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.IO;
using Lanlavik.ServiceModel.Runtime;

namespace Lanlavik.ServiceModel.Configuration
{
	/// <summary>
	/// Déploiement des fichiers de configuration de WCF ainsi que le fichier de paramètrage
	/// <example>
	/// Le fichier Lanlavik.Configuration.SetupParameters.Default.Config doit être correctement renseigné
	/// via l'utilitaire SetupParameterConfig, pour cela suivre les instructions suivantes (à faire
	/// par les développeurs et par toute "application" intégrante dans son projet d'installation le fichier
	/// suivant SetupParameters.Config:
	/// Dans le fichier app.config du projet qui génère le package il faut renseigner :<br/>
	///      pour la partie client :<br/>
	///      - Qualifier de l'application si multi client pour le jeton _<br/>
	///      - application path : il s'agit du répertoire racine où se trouve toutes les applications clientes (même hiérarchie que les applications serveurs)<br/>
	///      - application Config path : il s'agit du répertoire où se trouve le fichier de paramétrage de l'application clientes (d'ou la même hiérarchie que le package du serveur associé)<br/>
	///        dans l'exemple suivant on a (avec la hiérarchie en partant de la racine du programme computing sys) :<br/>
	///          - JOBS\OrderKiosk<br/>
	///      pour la partie service :<br/>
	///      - application path : il s'agit du répertoire racine où se trouve toutes les applications clientes (même hiérarchie que les applications serveurs)<br/>
	///      - application Config path : il s'agit du répertoire où se trouve le fichier de paramétrage de l'application clientes (d'ou la même hiérarchie que le package du serveur associé)<br/>
	///        dans l'exemple suivant on a (avec la hiérarchie en partant de la racine du programme computing sys) :<br/>
	///          - JOBS\OrderKiosk<br/>
	///<code>
	///    &lt;SectionGroupSerializable name="Default"&gt;
	///      &lt;SectionFilchier path="Parameter.Setup.Config" defaultConfig="..\Parameter.Setup.Config" /&gt;
	///    &lt;/SectionGroupSerializable&gt;
	///    &lt;SectionGroupSerializable name="Default.Client"&gt;
	///      &lt;SectionClientSerializable name="Client"&gt;
	///        &lt;SectionItem name="Qualifier">RAB_&lt;/SectionItem&gt;
	///        &lt;SectionItem name="application path">..\BUSINESS\PROGRAMS\SYS_INFO\COMPUTING_SYS&lt;/SectionItem&gt;
	///        &lt;SectionItem name="application Config path">JOBS\OrderKiosk&lt;/SectionItem&gt;
	///      &lt;/SectionClientSerializable&gt;
	///    &lt;/SectionGroupSerializable&gt;
	///    &lt;SectionGroupSerializable name="Default.Service"&gt;
	///      &lt;SectionClientSerializable name="Service"&gt;
	///        &lt;SectionItem name="application path">..\BUSINESS\PROGRAMS\SYS_INFO\COMPUTING_SYS&lt;/SectionItem&gt;
	///        &lt;SectionItem name="application Config path">JOBS\OrderKiosk&lt;/SectionItem&gt;
	///      &lt;/SectionClientSerializable&gt;
	///    &lt;/SectionGroupSerializable&gt;
	///</code>
	/// </example>
	/// </summary>
	public static class ConfigDeployment
	{
		#region constantes

		private const string _racineElement = "WcfGenerate";

		private const string _AssemblyElement = "Assembly";

		private const string _fullNameAttribute = "fullName";

		private const string _frameworkElement = "Framework";

		private const string _applicationElement = "Application";

		private const string _setupElement = "Setup";

		private const string _serviceTraceElement = "ServiceTrace";

		private const string _appConfigElement = "AppConfig";

		/// <summary>
		/// Nom complet du fichier qui contient le squelette du fichier Application.Config
		/// </summary>
		private const string _resApplicationConfig = "Lanlavik.ServiceModel.Configuration.Ressources.Wcf.Application.Config.xml";

		/// <summary>
		/// Nom complet du fichier qui contient le squelette du fichier Host.Config
		/// </summary>
		private const string _resHostConfig = "Lanlavik.ServiceModel.Configuration.Ressources.Wcf.Host.Config.xml";

		/// <summary>
		/// Nom complet du fichier qui contient le squelette du fichier Client.Keys.Config
		/// </summary>
		private const string _resClientKeysConfig = "Lanlavik.ServiceModel.Configuration.Ressources.Wcf.Client.Keys.Config.xml";

		/// <summary>
		/// Nom complet du fichier qui contient le squelette du fichier Service.Keys.Config
		/// </summary>
		private const string _resServiceKeysConfig = "Lanlavik.ServiceModel.Configuration.Ressources.Wcf.Service.Keys.Config.xml";

		/// <summary>
		/// Nom complet du fichier qui contient le squelette du fichier ServiceTrace.System.Diagnostic.Config
		/// </summary>
		private const string _resServiceTraceSystemDiagnosticConfig = "Lanlavik.ServiceModel.Configuration.Ressources.Wcf.ServiceTrace.System.Diagnostic.Config.xml";

		/// <summary>
		/// Nom complet du fichier qui contient le squelette du fichier ServiceTrace.ServiceModel.Diagnostic.Config
		/// </summary>
		private const string _resServiceTraceServiceModelDiagnosticConfig = "Lanlavik.ServiceModel.Configuration.Ressources.Wcf.ServiceTrace.ServiceModel.Diagnostic.Config.xml";

		/// <summary>
		/// Parametre de configuration BehaviorsConfigSource
		/// </summary>
		private const string _behaviorsConfigSourceParam = "@BehaviorsConfigSource";

		/// <summary>
		/// Parametre de configuration BindingsConfigSource
		/// </summary>
		private const string _bindingConfigSourceParam = "@BindingsConfigSource";

		/// <summary>
		/// Parametre de configuration ClientConfigSource
		/// </summary>
		private const string _clientConfigSourceParam = "@ClientConfigSource";

		/// <summary>
		/// Parametre de configuration ServicesConfigSource
		/// </summary>
		private const string _servicesConfigSourceParam = "@ServicesConfigSource";

		/// <summary>
		/// Parametre de configuration ConsumeConfigSource
		/// </summary>
		private const string _consumeConfigSourceParam = "@ConsumeConfigSource";

		/// <summary>
		/// Parametre de configuration ServiceTraceSystemDiagnostic
		/// </summary>
		private const string _serviceTraceSystemDiagnosticParam = "@ServiceTraceSystemDiagnostic";

		/// <summary>
		/// Parametre de configuration ServiceTraceServiceModelDiagnostic
		/// </summary>
		private const string _serviceTraceServiceModelDiagnosticParam = "@ServiceTraceServiceModelDiagnostic";

		/// <summary>
		/// Parametre de configuration AppConfig
		/// </summary>
		private const string _appConfigParam = "@AppConfig";

		/// <summary>
		/// Paramètre pour le nom complet de l'assemblie.
		/// </summary>
		private const string _serviceModelAssemblyFullNameParam = "@ServiceModelAssemblyFullName";

		/// <summary>
		/// Paramètre pour le hashcode du framework
		/// </summary>
		private const string _hashcodeFrameworkParam = "@HashcodeFramework";

		/// <summary>
		/// Paramètre pour le hashcode de l'application
		/// </summary>
		private const string _hashcodeApplicationParam = "@HashcodeApplication";

		/// <summary>
		/// Paramètre pour le hashcode du setup
		/// </summary>
		private const string _hashcodeSetupParam = "@HashcodeSetup";

		/// <summary>
		/// Paramètre pour le chemin de la tarce
		/// </summary>
		private const string _pathnameServiceTraceParam = "@PathnameServiceTrace";

		/// <summary>
		/// Paramètre pour le hashcode d'un fichier de type app.config
		/// </summary>
		private const string _hashcodeAppConfig = "@HashcodeAppConfig";

		/// <summary>
		/// Paramètre pour la section include
		/// </summary>
		private const string _includeParam = "@IncludeSection";

		/// <summary>
		/// Element pour une section include
		/// </summary>
		private const string _includeElement = "Include";

		/// <summary>
		/// Attribut pour le fichier à inclure
		/// </summary>
		private const string _pathIncludeAttribute = "path";

		/// <summary>
		/// Attribut pour savoir si l'inscription du fichier est optionnelle
		/// </summary>
		private const string _optionalIncludeAttribute = "optional";

		/// <summary>
		/// Attribut pour le Hash du fichier à inclure
		/// </summary>
		private const string _hashIncludeAttrubute = "hash";

		/// <summary>
		/// Paramètre pour le log file de trace
		/// </summary>
		private const string _serviceTraceLogFileParam = "@ServiceTraceLogFile";

		#region configuration du framework

		/// <summary>
		/// Fichier de configuration pour setting selon l'environnement client ou serveur
		/// </summary>
		public static string FileApplicationConfig
		{
			// Same file name the client deployment writes and checks for in the destination
			// folder.
			get { return ConstClass.FileApplicationConfig; }
		}

		#endregion // fin configuration du framework

		/// <summary>
		/// Retourne la valeur contenu dans un fichier sous la formule Section/élement/value
		/// </summary>
		/// <param name="sFile">nom du fichier de configuration</param>
		/// <param name="sectionGroup">nom de la section</param>
		/// <param name="section">nom de section</param>
		/// <param name="elementKey">nom de l'élement</param>
		/// <returns>chaine de caractère représentant la valeur</returns>
		private static string GetParamValue(string sFile, string sectionGroup, string section, string elementKey)
		{
			// Every failure, from a missing file and group to a missing section or key or an
			// invalid file, returns an empty string. Callers cannot tell "absent" from "empty".
			string sValue = string.Empty;
			try
			{
				var configFileMap = new ExeConfigurationFileMap { ExeConfigFilename = sFile };
				var config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
				var sectionGroupService = config.GetSectionGroup(sectionGroup);
				if (sectionGroupService != null)
				{
					// The "as" cast yields null when the section is not a ClientSettingsSection,
					// which leads to the empty result.
					var servCli = sectionGroupService.Sections[section] as ClientSettingsSection;

					if (servCli != null)
					{
						var keySetup = servCli.Settings.Get(elementKey);
						if (keySetup != null)
							sValue = keySetup.Value.ValueXml.InnerText;
					}
				}
			}
			catch (Exception)
			{
				sValue = string.Empty;
			}
			return sValue;
		}


		/// <summary>
		/// Accesseur au répertoire où se trouve le fichier de configuration WCF propre à l'application hôte (partie client)
		/// </summary>
		public static string WcfClientParamsDirectory
		{
			get
			{
				return GetWcfParamsDirectory(SetupParameters.Default.Client.ApplicationParamsDirectoryPath);
			}
		}

		/// <summary>
		/// Accesseur au répertoire où se trouve le fichier de configuration WCF propre à l'application hôte (partie serveur de service)
		/// </summary>
		public static string WcfServiceParamsDirectory
		{
			get
			{
				return GetWcfParamsDirectory(SetupParameters.Default.Service.ServicesParamsDirectoryPath);
			}
		}

		/// <summary>
		/// Fonction qui permet de rajouter le nom du process en cours dans le répertoire 
		/// INPUT/framewwork/wcf du dossier applicatif spécifié.
		/// </summary>
		public static string GetWcfParamsDirectory(string paramsDirectory)
		{
			string processName = Process.GetCurrentProcess().ProcessName;

			// A relative directory is resolved against this assembly's folder, not the current
			// working directory.
			if (!Path.IsPathRooted(paramsDirectory))
				paramsDirectory = Path.Combine(PathUtils.GetCurrentAssemblyPath(), paramsDirectory);

			// Example: for paramsDirectory "C:\App\Params", process "Host" and user "jdoe", the
			// result is "C:\App\Params\Wcf\Host\jdoe". Each process and user pair gets its own
			// generated files.
			return Path.Combine(paramsDirectory, @"Wcf\" + processName + @"\" + Environment.UserName);
		}

		/// <summary>
		/// Retourne la valeur dans le fichier de configuration du mode setup (SetupConfig.Config) 
		/// à partir de la clé spécifiée, elle peut être nulle.
		/// </summary>
		private static string GetServiceSetupParamValue(string elementKey)
		{
			return GetParamValue(SetupProvider.SetupConfigFileName, "SetupParameters", "Default.Service", elementKey);
		}

		/// <summary>
		/// Vérifie que les paramètres à regénérer le fichier de config WCF existent
		/// </summary>
		/// <param name="pathFrameWorkConfigFile">Chemin du fichier de paramétres associe au package</param>
		/// <param name="pathApplicationConfigFile">Chemin du fichier de paramètres de l'application cliente</param>
		/// <param name="pathSetupConfigFile">Chemin du fichier Lanlavik.Configuration.SetupParameters.Default.Config</param>
		private static void CheckConfigFiles(string pathFrameWorkConfigFile, string pathApplicationConfigFile, string pathSetupConfigFile)
		{
			// controles que les fichiers de paramétrage existent bien
			if (!File.Exists(pathFrameWorkConfigFile))
				throw new FileNotFoundException("Impossible de trouver le fichier de configuration " + pathFrameWorkConfigFile);
			if (!File.Exists(pathApplicationConfigFile))
				throw new FileNotFoundException("Impossible de trouver le fichier de configuration " + pathApplicationConfigFile);
			if (!File.Exists(pathSetupConfigFile))
				throw new FileNotFoundException("Impossible de trouver le fichier de configuration " + pathSetupConfigFile);
		}

		/// <summary>
		/// Déploye les fichiers de configuration WCF à savoir : Binding.Config, Behaviors.Config, Config.boot<br/>
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		/// </summary>
		/// <param name="pathFrameWorkConfigFile">Chemin du fichier de paramétres associe au package</param>
		/// <param name="pathApplicationConfigFile">Chemin du fichier de paramètres de l'application cliente</param>
		/// <param name="pathSetupConfigFile">Chemin du fichier Lanlavik.Configuration.SetupParameters.Default.Config</param>
		/// <param name="pathDestination">Chemin de destination où seront deployés les fichiers de configuration WCF</param>
		/// <returns>Fichier de config</returns>
		private static WcfGenerator DeployBindingsAndBehaviorsConfigFile(string pathFrameWorkConfigFile, string pathApplicationConfigFile, string pathSetupConfigFile, string pathDestination)
		{
			WcfGenerator wcfGenerate = new WcfGenerator(pathSetupConfigFile, pathApplicationConfigFile, pathFrameWorkConfigFile);

			// attention à l'ordre de chargement car l'application peut complèter les informations du framework
			wcfGenerate.LoadConfig();

			// on applique les "overrides" au framework comme la partie extender
			// on crée les fichiers qui contiennent les bindings et les behaviors WCF
			// quel que soit le type d'exécution : client ou serveur
			wcfGenerate.GenerateBindingsBehaviorsConfigFile(pathDestination);

			return wcfGenerate;
		}

		/// <summary>
		/// Déploye les fichiers de configuration WCF du coté du client (consommateur) à savoir : Client.Config, Binding.Config, Behaviors.Config et Config.boot
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		///	Les chemins des fichiers de configuration sont récupérés dans le fichier de config de l'application graphique : Application.Config
		/// </summary>
		public static void DeployClientConfiguration(string configFilePrefix)
		{
			DeployClientConfiguration(configFilePrefix, _rootConfigFile);
		}


		public static void DeployClientConfigurationWithServiceTrace(string configFilePrefix, string pathServiceTrace)
		{
			DeployClientConfigurationWithServiceTrace(configFilePrefix, pathServiceTrace, string.Empty);
		}
		
		/// <summary>
		/// Déploye les fichiers de configuration WCF du coté du client (consommateur) à savoir : Client.Config, Binding.Config, Behaviors.Config et Config.boot
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		///	Les chemins des fichiers de configuration sont récupérés dans le fichier de config de l'application graphique : Application.Config
		///	<param name="pathServiceTrace">chemin et nom du fichier de la trace</param>
		///	<param name="configFile">chemin et nom du fichier de configuration de l'application cliente.</param>
		/// </summary>
		public static void DeployClientConfigurationWithServiceTrace(string configFilePrefix, string pathServiceTrace, string configFile)
		{
			// ici on se base sur le fichier de configuration Setup.Config pour etablir les chemins de 
			// déploiement des fichiers de configurations
			if (Lanlavik.Configuration.SetupParameters.Default.Client.ApplicationParamsDirectoryPath != null)
				DeployClientConfiguration(configFilePrefix, _rootConfigFile, WcfClientParamsDirectory, pathServiceTrace, configFile);
			else
				throw new SetupParameterConfigNotFoundException("Le fichier Parameter.Setup.Config dans la partie 'Client' n'existe pas ou est incorrecte");
		}

		/// <summary>
		/// Retourne un boolean pour savoir si les fichier de configuration spécifié en paramétre existent dans le répertoire root setup.
		/// </summary>
		public static bool IsConfigurationFilesExists(string configFilePrefix)
		{

			string strRootConfigFile = _rootConfigFile;
			// Same trailing separator rule as the deploy methods, so these paths match the ones
			// deployment checks.
			if (!strRootConfigFile.EndsWith("\\", StringComparison.Ordinal))
				strRootConfigFile += "\\";

			string pathFrameWorkConfigFile = strRootConfigFile + configFilePrefix + ConstClass.FrameWorkConfigurationFile;
			string pathApplicationConfigFile = strRootConfigFile + configFilePrefix + ConstClass.ApplicationConfigurationFile;
			string pathSetupConfigFile = strRootConfigFile + configFilePrefix + ConstClass.SetupConfigurationFile;
			// True only when all three parameter files exist. The generated WCF files are not
			// checked.
			return (File.Exists(pathFrameWorkConfigFile) && File.Exists(pathApplicationConfigFile) && File.Exists(pathSetupConfigFile));

		}


		/// <summary>
		/// Déploye les fichiers de configuration WCF du coté du client (consommateur) à savoir : Client.Config, Binding.Config, Behaviors.Config et Config.boot
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		///	Les chemins des fichiers de configuration sont récupérés dans le fichier de config de l'application graphique : Application.Config
		/// </summary>
		/// <param name="pathSourceConfigFiles">Chemin des fichiers de configuration à lire</param>
		public static void DeployClientConfiguration(string configFilePrefix, string pathSourceConfigFiles)
		{
			//ici on se base sur le fichier de configuration Setup.Config pour etablir les chemins de 
			// déploiement des fichiers de configurations
			if (Lanlavik.Configuration.SetupParameters.Default.Client.ApplicationParamsDirectoryPath != null)
				DeployClientConfiguration(configFilePrefix, pathSourceConfigFiles, WcfClientParamsDirectory);
			else
				throw new SetupParameterConfigNotFoundException("Le fichier Parameter.Setup.Config dans la partie 'Client' n'existe pas ou est incorrecte");
		}



		/// <summary>
		/// Retourne vrai en déclarant que les informations contenu dans le fichier de config WCF sont différentes de ceux
		/// des fichiers parametre de configuration
		/// </summary>
		/// <param name="pathFrameWorkConfigFile">Chemin du fichier de paramétres associe au package</param>
		/// <param name="pathApplicationConfigFile">Chemin du fichier de paramètres de l'application cliente</param>
		/// <param name="pathSetupConfigFile">Chemin du fichier SetupConfig.Config</param>
		/// <param name="pathDestination">Chemin de destination où seront deployés les fichiers de configuration WCF</param>
		/// <param name="pathServiceTrace">Chemin du fichier de trace pour le service</param>
		/// <param name="pathAppConfig">Chemin pathname du fichier de trace</param>
		private static bool NeedGenerateClientConfigFiles(string pathFrameWorkConfigFile, string pathApplicationConfigFile, string pathSetupConfigFile, string pathDestination, string pathServiceTrace, string pathAppConfig)
		{
			// Any missing generated client file forces regeneration without reading hashes.
			// Application.Config is included because the client host loads it directly.
			if (!File.Exists(Path.Combine(pathDestination, ConstClass.FileClient))
				|| !File.Exists(Path.Combine(pathDestination, ConstClass.FileBindings))
				|| !File.Exists(Path.Combine(pathDestination, ConstClass.FileBehaviors))
				|| !File.Exists(Path.Combine(pathDestination, ConstClass.FileApplicationConfig))
				)
			{
				return true;
			}
			return !CompareConfigFiles(pathFrameWorkConfigFile, pathApplicationConfigFile, pathSetupConfigFile, pathDestination, pathServiceTrace, pathAppConfig, true);
		}

		/// <summary>
		/// Retourne vrai en déclarant que les informations contenu dans le fichier de config WCF sont différentes de ceux
		/// des fichiers parametre de configuration
		/// </summary>
		/// <param name="pathFrameWorkConfigFile">Chemin du fichier de paramétres associe au package</param>
		/// <param name="pathApplicationConfigFile">Chemin du fichier de paramètres de l'application cliente</param>
		/// <param name="pathSetupConfigFile">Chemin du fichier SetupConfig.Config</param>
		/// <param name="pathDestination">Chemin de destination où seront deployés les fichiers de configuration WCF</param>
		private static bool NeedGenerateServerConfigFiles(string pathFrameWorkConfigFile, string pathApplicationConfigFile, string pathSetupConfigFile, string pathDestination)
		{
			// The server check passes empty trace and app.config values, so only framework,
			// application, setup, include and assembly entries decide.
			if (!File.Exists(Path.Combine(pathDestination, ConstClass.FileService))
				|| !File.Exists(Path.Combine(pathDestination, ConstClass.FileConsume))
				|| !File.Exists(Path.Combine(pathDestination, ConstClass.FileBindings))
				|| !File.Exists(Path.Combine(pathDestination, ConstClass.FileBehaviors))
				|| !File.Exists(Path.Combine(pathDestination, ConstClass.FileHostConfig))
				)
			{

				return true;
			}

			return !CompareConfigFiles(pathFrameWorkConfigFile, pathApplicationConfigFile, pathSetupConfigFile, pathDestination, String.Empty, string.Empty, false);
		}

		/// <summary>
		/// Compare les fichiers de configuration du framework avec le fichier WCF correspondant.
		/// </summary>
		/// <param name="pathFrameWorkConfigFile">Chemin du fichier de paramétres associe au package</param>
		/// <param name="pathApplicationConfigFile">Chemin du fichier de paramètres de l'application cliente</param>
		/// <param name="pathSetupConfigFile">Chemin du fichier SetupConfig.Config</param>
		/// <param name="pathDestination">Chemin de destination où seront deployés les fichiers de configuration WCF</param>
		/// <param name="pathServiceTrace">Chemin du fichier de trace pour le service</param>
		/// <returns></returns>
		private static bool CompareConfigFiles(string pathFrameWorkConfigFile, string pathApplicationConfigFile, string pathSetupConfigFile, string pathDestination, string pathServiceTrace, string pathAppConfig, bool client)
		{
			// on vérifie quand meme la présence du fichier Client.Keys.Config sans quoi on force la création des fichiers de config :
			// Binding.Config, Behaviors.Config et Client.Config
			bool bIsServiceTraceFind = false;
			bool bIsAppConfigFind = false;
			string nomCle = client ? ConstClass.FileClientHashKeys : ConstClass.FileServiceHashKeys;
			string pathFileClientKeys = Path.Combine(pathDestination, nomCle);

			// The keys file is written last during deployment. If it is absent, an earlier
			// deployment may have stopped halfway, so the generated files cannot be trusted.
			if (!File.Exists(pathFileClientKeys))
				return false; // on ne peut pas lire les keys si le fichier n'existe pas

			string node = "";

			//traIte le fichier xml (Client.key)
			XmlReader xr = null;
			try
			{
				xr = XmlReader.Create(pathFileClientKeys);
				while (xr.Read())
				{
					switch (xr.NodeType)
					{
						case XmlNodeType.Element:
							node = xr.Name;
							if (node == _AssemblyElement)
							{
								// vérifie les infos du framework
								if (xr[_fullNameAttribute].ToString() != Assembly.GetExecutingAssembly().FullName)
									return false;
							}
							if (node == _includeElement)
							{
								string pathFile = xr[_pathIncludeAttribute].ToString();
								string keyhash = xr[_hashIncludeAttrubute].ToString();

								bool fileOptionnal;
								// A missing or unparsable "optional" attribute counts as
								// mandatory. AppendIncludeSection writes the bool as "True" or
								// "False", which bool.TryParse accepts.
								if (!bool.TryParse(xr[_optionalIncludeAttribute], out fileOptionnal))
								{
									fileOptionnal = false;
								}
								bool fileExist = File.Exists(pathFile);



								if (!fileOptionnal && !fileExist) //Obligatoire et non exiting ==> erreur
									return false;

								// An optional include that is absent is skipped, whatever hash was
								// stored for it. AppendIncludeSection stores an empty hash in
								// exactly that case.
								if (!fileOptionnal || (fileOptionnal && fileExist))
								{
									if (!FilesCompare.HashCompareFile(pathFile, keyhash))
										return false;
								}
							}
							break;
						case XmlNodeType.Text:
							if (node == _frameworkElement)
							{
								if (!FilesCompare.HashCompareFile(pathFrameWorkConfigFile, xr.Value))
									return false;
							}

							else if (node == _applicationElement)
							{
								if (!FilesCompare.HashCompareFile(pathApplicationConfigFile, xr.Value))
									return false;
							}
							else if (node == _setupElement)
							{
								if (!FilesCompare.HashCompareFile(pathSetupConfigFile, xr.Value))
									return false;
							}
							else if (node == _serviceTraceElement)
							{
								// The trace is compared as a path string, not as a file hash. Only
								// a change of trace location triggers regeneration, not a change
								// to the trace file's content.
								bIsServiceTraceFind = true; // trace optionelle
								if (pathServiceTrace != xr.Value)
									return false;
							}
							else if (node == _appConfigElement)
							{
								// If the keys file records an app.config but none is supplied now,
								// the generated Application.Config embeds stale content. Returning
								// false forces a rebuild.
								bIsAppConfigFind = true; // app.config optionnel
								if (string.IsNullOrEmpty(pathAppConfig) || !FilesCompare.HashCompareFile(pathAppConfig, xr.Value))
									return false;
							}
							break;
					}
				}

				// controle de la présence de la trace
				if (!bIsServiceTraceFind && !string.IsNullOrEmpty(pathServiceTrace))
					return false;

				// contrôle app.config
				if (!bIsAppConfigFind && !string.IsNullOrEmpty(pathAppConfig))
					return false;

				return true;
			}
			catch
			{
				return false; // dans les autres cas ou l'analyse du fichier déclenche des erreurs
			}
			finally
			{
				if (xr != null)
					xr.Close();
			}
		}

		/// <summary>
		/// Ajoute la partie section include du fichier de configuration Client.Keys ou Service.Keys<br/>
		/// Met à jour les paramètres pour la jeton @IncludeSection
		/// </summary>
		/// <param name="pathIncludesFiles">Liste des fichiers à inclure en référence dans le fichier de configuration</param>
		/// <param name="parameters">Hashtable contenant les valeurs pour les jetons des fichiers de configurations</param>
		private static void AppendIncludeSection(List<IncludeRef> pathIncludesFiles, Dictionary<string, string> parameters)
		{
			// création du contenu du noeud Include
			StringBuilder contenu = new StringBuilder(String.Empty);
			if (pathIncludesFiles != null && pathIncludesFiles.Count > 0)
			{
				string keyHash;
				for (int i = 1; i <= pathIncludesFiles.Count; i++)
				{
					// An optional include that does not exist gets an empty hash. A mandatory
					// missing file goes to GenerateHashKey and follows whatever that method does
					// with a missing file.
					if (!File.Exists(pathIncludesFiles[i - 1].FilePath) && pathIncludesFiles[i - 1].Optional)
						keyHash = string.Empty;
					else
					{
						keyHash = FilesCompare.GenerateHashKey(pathIncludesFiles[i - 1].FilePath);
					}
					contenu.AppendFormat(CultureInfo.InvariantCulture, "<{0} {1}=\"{2}\" {3}=\"{4}\" {5}=\"{6}\" />",
						_includeElement, _pathIncludeAttribute,
						pathIncludesFiles[i - 1].FilePath,
						_hashIncludeAttrubute,
						keyHash,
						_optionalIncludeAttribute,
						pathIncludesFiles[i - 1].Optional
						);



				}
			}

			// The token is always added, even with no includes. Without it the raw
			// "@IncludeSection" text would stay in the keys file.
			parameters.Add(_includeParam, contenu.ToString());
		}

		/// <summary>
		/// Ecrit le fichier de configuration Client.Keys
		/// </summary>
		/// <param name="pathFrameWorkConfigFile">Chemin du fichier de paramétres associe au framework</param>
		/// <param name="pathApplicationConfigFile">Chemin du fichier de paramètres de l'application hote</param>
		/// <param name="pathSetupConfigFile">Chemin du fichier SetupConfig.Config</param>
		/// <param name="pathDestination">Chemin de destination où seront deployés les fichiers de configuration WCF</param>
		/// <param name="pathServiceTrace">Pathname de la trace</param>
		/// <param name="configFile">Fichier de paramétr de l'application cliente</param>
		/// <param name="pathIncludesFiles">Chemin des fichiers pour la section include</param>
		private static void WriteClientHashKeysFile(string pathFrameWorkConfigFile, string pathApplicationConfigFile, string pathSetupConfigFile, string pathDestination, string pathServiceTrace, string configFile, List<IncludeRef> pathIncludesFiles)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			// informations du framework
			parameters.Add(_serviceModelAssemblyFullNameParam, Assembly.GetExecutingAssembly().FullName);

			parameters.Add(_hashcodeFrameworkParam, FilesCompare.GenerateHashKey(pathFrameWorkConfigFile));
			parameters.Add(_hashcodeApplicationParam, FilesCompare.GenerateHashKey(pathApplicationConfigFile));
			parameters.Add(_hashcodeSetupParam, FilesCompare.GenerateHashKey(pathSetupConfigFile));
			// Stored verbatim because CompareConfigFiles compares this path as text.
			parameters.Add(_pathnameServiceTraceParam, pathServiceTrace);
			// The app.config hash is empty when there is none. This matches CompareConfigFiles,
			// which rejects a recorded app.config when none is supplied.
			parameters.Add(_hashcodeAppConfig, string.IsNullOrEmpty(configFile) || !File.Exists(configFile) ? string.Empty : FilesCompare.GenerateHashKey(configFile));

			AppendIncludeSection(pathIncludesFiles, parameters);

			CreateConfigFile(Path.Combine(pathDestination, ConstClass.FileClientHashKeys), _resClientKeysConfig, parameters);
		}

		/// <summary>
		/// Ecrit le fichier de configuration Service.Keys
		/// </summary>
		/// <param name="pathFrameWorkConfigFile">Chemin du fichier de paramétres associe au package</param>
		/// <param name="pathApplicationConfigFile">Chemin du fichier de paramètres de l'application hote</param>
		/// <param name="pathSetupConfigFile">Chemin du fichier SetupConfig.Config</param>
		/// <param name="pathDestination">Chemin de destination où seront deployés les fichiers de configuration WCF</param>
		/// <param name="pathIncludesFiles">Chemin des fichiers pour la section include</param>
		private static void WriteServiceHashKeysFile(string pathFrameWorkConfigFile, string pathApplicationConfigFile, string pathSetupConfigFile, string pathDestination, List<IncludeRef> pathIncludesFiles)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			// informations du framework
			parameters.Add(_serviceModelAssemblyFullNameParam, Assembly.GetExecutingAssembly().FullName);

			parameters.Add(_hashcodeFrameworkParam, FilesCompare.GenerateHashKey(pathFrameWorkConfigFile));
			parameters.Add(_hashcodeApplicationParam, FilesCompare.GenerateHashKey(pathApplicationConfigFile));
			parameters.Add(_hashcodeSetupParam, FilesCompare.GenerateHashKey(pathSetupConfigFile));

			AppendIncludeSection(pathIncludesFiles, parameters);
			CreateConfigFile(Path.Combine(pathDestination, ConstClass.FileServiceHashKeys), _resServiceKeysConfig, parameters);
		}

		/// <summary>
		/// Crée le fichier de configuration Application.Config qui est référencé dans le fichier app.config de la classe de test ou de l'hote
		/// </summary>
		/// <param name="pathDestination">Chemin de destination</param>
		/// <param name="pathServiceTrace">Chemin du fichier de trace pour service</param>
		/// <param name="configFile">Fichier de configuration de l'application cliente.</param>
		private static void CreateWcfApplicationConfigFile(string pathDestination, string pathServiceTrace, string configFile)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add(_behaviorsConfigSourceParam, ConstClass.FileBehaviors);
			parameters.Add(_bindingConfigSourceParam, ConstClass.FileBindings);
			parameters.Add(_clientConfigSourceParam, ConstClass.FileClient);

			//Paramètres de l'app.config (contenu inutile si client)
			parameters.Add(_appConfigParam, GetContentAppConfig(configFile, "system.diagnostics;system.servicemodel"));

			// With no trace path, both trace tokens are blanked so that the template keeps no
			// unresolved "@..." text.
			if (string.IsNullOrEmpty(pathServiceTrace))
			{
				parameters.Add(_serviceTraceSystemDiagnosticParam, string.Empty);
				parameters.Add(_serviceTraceServiceModelDiagnosticParam, string.Empty);
			}
			else
			{

				var pairs = new Dictionary<string, string>();
				pairs.Add(_serviceTraceLogFileParam, pathServiceTrace);
				var content = CreateConfigString(_resServiceTraceSystemDiagnosticConfig, pairs);
				parameters.Add(_serviceTraceSystemDiagnosticParam, content);
				// This template has no tokens of its own, so null skips substitution.
				content = CreateConfigString(_resServiceTraceServiceModelDiagnosticConfig, null);
				parameters.Add(_serviceTraceServiceModelDiagnosticParam, content);
			}

			CreateConfigFile(Path.Combine(pathDestination, ConstClass.FileApplicationConfig), _resApplicationConfig, parameters);

			// on demande à recharger les variable de l'app.config
			Trace.Refresh();
			ConfigurationManager.RefreshSection("system.serviceModel/diagnostics");
			ConfigurationManager.RefreshSection("appSettings");
			ConfigurationManager.RefreshSection("connectionStrings");
		}

		/// <summary>
		/// Fichier WcfAssemblieContracts.Config du mode setup contenant la liste des assemblies de contracts
		/// </summary>
		/// <returns></returns>
		private static string FileNameAssembliesContracts
		{
			get
			{
				// Si nous sommes sur une application Client 
				string fileNameAssemblies;
				// The side comes from ServiceParametersBase. Client and server use different list
				// files, so one process's list never serves the other side.
				if (ServiceParametersBase.Parameters.Side == Side.Client)
					fileNameAssemblies = Path.Combine(WcfConfiguration.GetWcfConfigurationParamPath(Side.Client),
						ConstClass.FileClientAssembliesContracts);
				// si on est dans le cas d'un application Serveur
				else
					fileNameAssemblies = Path.Combine(WcfConfiguration.GetWcfConfigurationParamPath(Side.Server),
						ConstClass.FileServiceAssembliesContracts);
				return fileNameAssemblies;
			}
		}

		/// <summary>
		/// Lit les informations du fichier WcfAssembliesContracts.Config qui liste les assemblies contenants les contracts<br/>
		/// Retourne la liste des fichiers d'assemblies.
		/// </summary>
		/// <param name="contractPathAssembly">chemin de l'assembly</param>
		/// <returns>Liste des fichiers d'assembly</returns>
		internal static List<string> ReadWcfAssembliesContractsConfig(string contractPathAssembly)
		{
			List<string> assembblyFileList = new List<string>();
			string fileNameAssemblies = FileNameAssembliesContracts;

			// No list file yields an empty list, which callers see the same way as "no contracts
			// recorded".
			if (!File.Exists(fileNameAssemblies))
				return assembblyFileList;

			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreComments = true;
			settings.IgnoreProcessingInstructions = true;
			settings.IgnoreWhitespace = true;
			using (XmlReader xr = XmlReader.Create(fileNameAssemblies, settings))
			{
				string currentAssemblyPath = PathUtils.GetCurrentAssemblyPath();
				string node = string.Empty;

				while (xr.Read())
				{
					switch (xr.NodeType)
					{
						case XmlNodeType.Element:
							node = xr.Name;
							goto case XmlNodeType.Attribute;
						case XmlNodeType.Attribute:
							if (node == ConstClass.ItemAssembliesContracts)
							{
								// Test de chemin de l'assembly
								if (xr[ConstClass.AttributePath].ToString(CultureInfo.InvariantCulture).ToUpper(CultureInfo.InvariantCulture) != contractPathAssembly.ToUpper(CultureInfo.InvariantCulture)
									//Test de version de l'assembly
									|| xr[_fullNameAttribute].ToString() != Assembly.GetExecutingAssembly().FullName)
								{
									//Si les connsitances sont differentes on vide la liste.
									assembblyFileList.Clear();
									return assembblyFileList;
								}
							}
							break;
						case XmlNodeType.Text:
							if (node == ConstClass.ItemAssemblyFile)
								// calcul du path complet
								assembblyFileList.Add(Path.Combine(currentAssemblyPath, xr.Value));
							break;
					}
				}
			}



			return assembblyFileList;
		}

		/// <summary>
		/// Ecrit les informations(tout les assemblies) de contrat dans le fichier
		/// WcfAssembliesContracts.Config dans le répertoire INPUT\Framewwork\WCF
		/// </summary>
		/// <param name="assembliesContractsList">Liste des Assemblies des Contracts</param>
		/// <param name="contractPathAssembly">Chemin où se trouve les assemblies</param>
		internal static void WriteWcfAssembliesContractsConfig(IList<Assembly> assembliesContractsList, string contractPathAssembly)
		{
			// The writer overwrites any existing list. The root element records the contract
			// folder and this assembly's full name, which the reader checks.
			using (XmlTextWriter w = new XmlTextWriter(FileNameAssembliesContracts, Encoding.UTF8))
			{
				w.Formatting = Formatting.Indented;
				w.WriteStartDocument();
				w.WriteStartElement(ConstClass.ItemAssembliesContracts);
				w.WriteAttributeString(ConstClass.AttributePath, contractPathAssembly);
				w.WriteAttributeString(_fullNameAttribute, Assembly.GetExecutingAssembly().FullName);

				foreach (Assembly assembly in assembliesContractsList)
				{
					// CodeBase is a URI. LocalPath converts it to a file path before only the file
					// name is kept.
					string codeBase = new Uri(assembly.CodeBase).LocalPath;
					w.WriteElementString(ConstClass.ItemAssemblyFile, Path.GetFileName(codeBase));
				}
				w.WriteEndElement();
				w.WriteEndDocument();
			}
		}

		/// <summary>
		/// Lit les élément d'un fichier de config autre que framework, application, et ClientSetting
		/// </summary>
		/// <param name="configFile">Nom du fichier de config</param>
		/// <param name="excludeSectionGroup">Liste means excluded sectionGroup</param>
		/// <returns>Les élément</returns>
		private static string GetContentAppConfig(string configFile, string excludeSectionGroup)
		{
			string value = string.Empty;

			try
			{
				// Same fallback as DeployClientConfiguration: the entry assembly's "<exe>.config".
				if (string.IsNullOrEmpty(configFile))
				{
					string pathAssembly = new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath;
					configFile = string.Format(CultureInfo.InvariantCulture, "{0}.config", pathAssembly);
				}
				if (File.Exists(configFile))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(configFile);

					XmlNode mynode = doc.SelectSingleNode("configuration");
					if (mynode != null)
					{
						foreach (XmlNode xmlNode in mynode.ChildNodes)
						{
							// Exclusion des groups de section Framework, App, ClientSetting
							// attention en cas de doublon on va dupliquer la configuration.
							if (!excludeSectionGroup.ToLower().Contains(xmlNode.Name.ToLower()))
								value += xmlNode.OuterXml;
						}
					}
				}
			}
			catch (Exception)
			{
				// Any read or parse error yields an empty string, so Application.Config is
				// generated without app.config content instead of failing.
				value = string.Empty; // rien n'est renvoyer
			}
			return value;
		}

		/// <summary>
		/// Crée le fichier de configuration Host.Config référencé dans le fichier Application.Config (coté serveur WCF)
		/// </summary>
		/// <param name="pathDestination">Chemin de destination</param>
		private static void CreateWcfHostConfigFile(string pathDestination)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add(_behaviorsConfigSourceParam, ConstClass.FileBehaviors);
			parameters.Add(_bindingConfigSourceParam, ConstClass.FileBindings);
			parameters.Add(_servicesConfigSourceParam, ConstClass.FileService);
			parameters.Add(_consumeConfigSourceParam, ConstClass.FileConsume);
			CreateConfigFile(Path.Combine(pathDestination, ConstClass.FileHostConfig), _resHostConfig, parameters);
		}

		/// <summary>
		/// Charge la ressource, met à jour les jetons suivant la Hashtable et écrit le résultat dans le fichier spécifié
		/// </summary>
		/// <param name="pathnameConfigFile">Nom complet du fichier de destination</param>
		/// <param name="ressourceName">Nom de la ressource contenant le squelette du fichier</param>
		/// <param name="parameters">Hashtable utilisée pour updater le contenu de la ressource</param>
		private static void CreateConfigFile(string pathnameConfigFile, string ressourceName, Dictionary<string, string> parameters)
		{
			var content = CreateConfigString(ressourceName, parameters);
			using (var writer = new StreamWriter(pathnameConfigFile))
			{
				writer.Write(content);
			}
		}

		/// <summary>
		/// Retourne le contenu du fichier de ressource compilé à avec les valeurs des jetons mis à jour via la Hashtable.
		/// </summary>
		private static string CreateConfigString(string ressourceName, Dictionary<string, string> parameters)
		{
			string content = string.Empty;
			// Each resource name must match an embedded resource exactly. If the name is wrong the
			// stream is null and the StreamReader constructor throws.
			using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(ressourceName)))
			{
				content = reader.ReadToEnd();
			}
			if (parameters != null)
			{
				foreach (KeyValuePair<string, string> pair in parameters)
				{
					// Tokens are replaced with plain string replacement in dictionary order. A
					// token must not be a substring of another token. A substituted value that
					// contains a token text would also be replaced by a later pair.
					content = content.Replace(pair.Key, pair.Value);
				}
			}
			return content;
		}

		/// <summary>
		/// Déploye les fichiers de configuration WCF du coté du client (consommateur) à savoir : Client.Config, Binding.Config, Behaviors.Config et Config.boot
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		///	Pour cette méthode, on spécifie le chemin où déployer les fichiers de configuration WCF
		/// </summary>
		/// <param name="pathSourceConfigFiles">Chemin des fichiers de configuration à lire</param>
		/// <param name="pathDestination">Chemin de destination où seront deployés les fichiers de configuration WCF</param>
		public static void DeployClientConfiguration(string configFilePrefix, string pathSourceConfigFiles, string pathDestination)
		{
			// appel de la surchage avec tout les chemin pour service trace utilisée dans la clé app.config
			DeployClientConfiguration(configFilePrefix, pathSourceConfigFiles, pathDestination, string.Empty, string.Empty);
		}

		/// <summary>
		/// Déploye les fichiers de configuration WCF du coté du client (consommateur) à savoir : Client.Config, Binding.Config, Behaviors.Config et Config.boot
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		///	Pour cette méthode, on spécifie le chemin où déployer les fichiers de configuration WCF
		/// </summary>
		/// <param name="pathSourceConfigFiles">Chemin des fichiers de configuration à lire</param>
		/// <param name="pathDestination">Chemin de destination où seront deployés les fichiers de configuration WCF</param>
		/// <param name="pathServiceTrace">Chemin du fichier de trace pour le service</param>
		public static void DeployClientConfiguration(string configFilePrefix, string pathSourceConfigFiles, string pathDestination, string pathServiceTrace)
		{
			// Appel de la surchage avec tout les chemin pour le fichier de configuration utilisé dans la clé app.config
			DeployClientConfiguration(configFilePrefix, pathSourceConfigFiles, pathDestination, pathServiceTrace, string.Empty);
		}

		/// <summary>
		/// Déploye les fichiers de configuration WCF du coté du client (consommateur) à savoir : Client.Config, Binding.Config, Behaviors.Config et Config.boot
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		///	Pour cette méthode, on spécifie le chemin où déployer les fichiers de configuration WCF
		/// </summary>
		/// <param name="pathSourceConfigFiles">Chemin des fichiers de configuration à lire</param>
		/// <param name="pathDestination">Chemin de destination où seront deployés les fichiers de configuration WCF</param>
		/// <param name="pathServiceTrace">Chemin du fichier de trace pour le service</param>
		/// <param name="configFile">Chemin du fichier de configuration de l'application</param>
		public static void DeployClientConfiguration(string configFilePrefix, string pathSourceConfigFiles, string pathDestination, string pathServiceTrace, string configFile)
		{

			// The trailing backslash is needed because the file paths below are built by string
			// concatenation, not Path.Combine. Example: "C:\Cfg" plus prefix "A_" would give
			// "C:\CfgA_...".
			if (!pathSourceConfigFiles.EndsWith("\\", StringComparison.Ordinal))
				pathSourceConfigFiles += "\\";

			// With no config file given, the entry assembly's "<exe>.config" is used. The catch
			// covers hosts where GetEntryAssembly returns null.
			if (string.IsNullOrEmpty(configFile))
			{
				// s'il elle n'existe pas on tente de voir si le fichier .config de l'assembly est présent.
				try
				{
					string pathAssembly = new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath;
					configFile = string.Format(CultureInfo.InvariantCulture, "{0}.config", pathAssembly);
				}
				catch (Exception)
				{
					configFile = string.Empty;
				}

			}
			// controle du nom du fichier
			if (!File.Exists(configFile))
				configFile = string.Empty;

			// construction des chemins des fichiers de configuration du framework nécessaires pour la création des fichiers de configuration WCF
			string pathFrameWorkConfigFile = pathSourceConfigFiles + configFilePrefix + ConstClass.FrameWorkConfigurationFile;
			// This assignment is kept in a static field so that ApplicationInformations can read
			// the same application file later in the process. It is set even when no regeneration
			// occurs.
			_pathApplicationConfigFile = pathSourceConfigFiles + configFilePrefix + ConstClass.ApplicationConfigurationFile;
			string pathSetupConfigFile = pathSourceConfigFiles + configFilePrefix + ConstClass.SetupConfigurationFile;

			// Throws FileNotFoundException before any destination file is touched, so a missing
			// parameter file never leaves partial output.
			CheckConfigFiles(pathFrameWorkConfigFile, _pathApplicationConfigFile, pathSetupConfigFile);

			// Si nessaire on régenère les fichiers
			if (NeedGenerateClientConfigFiles(pathFrameWorkConfigFile, _pathApplicationConfigFile, pathSetupConfigFile, pathDestination, pathServiceTrace, configFile))
			{

				// An empty destination is not created. Files are then written relative to the
				// current directory.
				if (!string.IsNullOrEmpty(pathDestination) && !Directory.Exists(pathDestination))
					Directory.CreateDirectory(pathDestination);

				// création du fichier Application.Config
				CreateWcfApplicationConfigFile(pathDestination, pathServiceTrace, configFile);

				// ecriture des fichiers client config, binding.config, behaviors.config
				WcfGenerator wcfGenerate = DeployBindingsAndBehaviorsConfigFile(pathFrameWorkConfigFile, _pathApplicationConfigFile, pathSetupConfigFile, pathDestination);

				wcfGenerate.GenerateClientConfigFile(pathDestination);

				// ecriture du fichier de Keys généré via une ressource xml pour controler la validité des fichiers de configuration WCF
				WriteClientHashKeysFile(pathFrameWorkConfigFile, _pathApplicationConfigFile, pathSetupConfigFile, pathDestination, pathServiceTrace, configFile, wcfGenerate.PathIncludeFiles);

				// on supprime le fichier de contrats du mode client
				File.Delete(Path.Combine(pathDestination, ConstClass.FileClientAssembliesContracts));
			}
		}

		/// <summary>
		/// Déploye les fichiers de configuration WCF du coté du serveur (hébergeant les classes serveurs WCF) à savoir : Service.Config, Binding.Config, Behaviors.Config et Config.boot
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		/// </summary>
		/// <param name="pathSourceConfigFiles">Chemin des fichiers de configuration à lire</param>
		/// <param name="typeHost">Host</param>
		internal static void DeployServeurConfiguration(string configFilePrefix, string pathSourceConfigFiles, string pathDestination, TypeHost typeHost)
		{
			if (!pathSourceConfigFiles.EndsWith("\\", StringComparison.Ordinal))
				pathSourceConfigFiles += "\\";

			// construction des chemins des fichiers de configuration du framework nécessaires pour la création des fichiers de configuration WCF
			string pathFrameWorkConfigFile = pathSourceConfigFiles + configFilePrefix + ConstClass.FrameWorkConfigurationFile;
			_pathApplicationConfigFile = pathSourceConfigFiles + configFilePrefix + ConstClass.ApplicationConfigurationFile;
			string pathSetupConfigFile = pathSourceConfigFiles + configFilePrefix + ConstClass.SetupConfigurationFile;

			// Same order as the client side: check the inputs, decide whether to regenerate, write
			// the host and WCF files, then the keys file last.
			CheckConfigFiles(pathFrameWorkConfigFile, _pathApplicationConfigFile, pathSetupConfigFile);

			// Regénération seulement si nécessaire
			if (NeedGenerateServerConfigFiles(pathFrameWorkConfigFile, _pathApplicationConfigFile, pathSetupConfigFile, pathDestination))
			{

				if (!string.IsNullOrEmpty(pathDestination) && !Directory.Exists(pathDestination))
					Directory.CreateDirectory(pathDestination);

				// écriture du fichier host config
				CreateWcfHostConfigFile(pathDestination);

				// écriture des fichiers Bindings, Behaviors
				WcfGenerator wcfGenerate = DeployBindingsAndBehaviorsConfigFile(pathFrameWorkConfigFile, _pathApplicationConfigFile, pathSetupConfigFile, pathDestination);

				// ecriture des fichiers Service.Config, Consume.Config
				wcfGenerate.GenerateServiceConfigFile(pathDestination, typeHost);

				// ecriture du fichier de clés
				WriteServiceHashKeysFile(pathFrameWorkConfigFile, _pathApplicationConfigFile, pathSetupConfigFile, pathDestination, wcfGenerate.PathIncludeFiles);
				// on supprime le fichier de contrats du mode serveur
				File.Delete(Path.Combine(pathDestination, ConstClass.FileServiceAssembliesContracts));
			}
		}

		/// <summary>
		/// Déploye les fichiers de configuration WCF du coté du serveur (hébergeant les classes serveurs WCF) à savoir : Service.Config, Binding.Config, Behaviors.Config et Config.boot
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		///	Le chemin des fichiers de configuration sont récupérés dans le fichier de config de l'application hôte : Host.Config
		/// </summary>
		/// <param name="pathSourceConfigFiles">Chemin des fichiers de configuration à lire</param>
		/// <param name="typeHost">Host</param>
		internal static void DeployServeurConfiguration(string configFilePrefix, string pathSourceConfigFiles, TypeHost typeHost)
		{
			//ici on se base sur le fichier de configuration Setup.Config pour etablir les chemins de 
			// déploiement des fichiers de configurations
			DeployServeurConfiguration(configFilePrefix, pathSourceConfigFiles, WcfServiceParamsDirectory, typeHost);
		}

		/// <summary>
		/// Déploye les fichiers de configuration WCF du coté du serveur (hébergeant les classes serveurs WCF) à savoir : Service.Config, Binding.Config, Behaviors.Config et Config.boot
		/// en fonction des paramètres :<br/>
		///		- Framework config<br/>
		///		- Application config<br/>
		///		- Setup config<br/>
		///	Le chemin des fichiers de configuration est le dossier aplication \WCF
		/// </summary>
		/// <param name="typeHost">Host</param>
		internal static void DeployServeurConfiguration(string configFilePrefix, TypeHost typeHost)
		{
			// The source folder defaults to this assembly's own folder, and the destination comes
			// from the setup parameters.
			DeployServeurConfiguration(configFilePrefix, _rootConfigFile, typeHost);
		}

		#endregion // fin constantes
	
		// attribut pour simuler la propriété entre deux appels (ici deployclientConfiguration / info version application)
		private static readonly string _rootConfigFile = PathUtils.GetCurrentAssemblyPath();
		/// <summary>
		/// Empty until a deploy call, which is the signal ApplicationInformations relies on.
		/// </summary>
		private static string _pathApplicationConfigFile = string.Empty;
		internal static ApplicationDescription _applicationInformations = null;

		/// <summary>
		/// information liées à la version et au numéro de

		/// l'application fournis par le fichier de configuration de l'application
		/// Pour pouvoir utiliser cette fonction il faut avoir déjà appelé les fonctions de déploiement de configuration
		/// pour la partie client soit : DeployClientConfig...
		/// pour la partie serveur : DeployServeurConfig ...
		/// </summary>
		public static ApplicationDescription ApplicationInformations
		{
			get
			{
				// Computed once and then cached for the process. The setter can replace or reset
				// the cached value.
				if (_applicationInformations == null)
				{
					// _pathApplicationConfigFile is only set by a deploy call, so this property
					// throws until a client or server deployment has run.
					if (string.IsNullOrEmpty(_pathApplicationConfigFile))
						throw new NullReferenceException("It must first deploy the configuration before using this method !!");

					string dirApplication=System.IO.Directory.GetParent(PathUtils.GetPhysicalPath(PathUtils.GetCurrentAssemblyPath())).FullName;

					_applicationInformations = new ApplicationDescription("XX", dirApplication);

					// This reader is not closed after the loop, so the application file may remain
					// open.
					XmlTextReader xr = new XmlTextReader(_pathApplicationConfigFile);
					while (xr.Read())
					{
						// Only the first "application" element is read. Its name, version and base
						// range attributes are required. The mobile synchro attributes default to
						// an empty string.
						if (xr.NodeType == XmlNodeType.Element && xr.Name.ToString().Equals("application", StringComparison.CurrentCultureIgnoreCase))
						{
							_applicationInformations.ApplicationName = xr[ConstClass.AttributeName].ToString();
							_applicationInformations.Version = xr[ConstClass.AttributeVersion].ToString();
							_applicationInformations.VersionBaseMin = xr[ConstClass.AttributeVersionBaseMin].ToString();
							_applicationInformations.VersionBaseMax = xr[ConstClass.AttributeVersionBaseMax].ToString();
							// il n'est pas rare que le framework soit différente de la base de données, on rajoute les infos partielles
							_applicationInformations.MobileSynchroVersion = xr[ConstClass.AttributeMobileSynchroVersion] == null ? string.Empty : xr[ConstClass.AttributeMobileSynchroVersion].ToString();
							_applicationInformations.MobileSynchroMinVersion = xr[ConstClass.AttributeMobileSynchroMinVersion] == null ? string.Empty : xr[ConstClass.AttributeMobileSynchroMinVersion].ToString();
							_applicationInformations.MobileSynchroMaxVersion = xr[ConstClass.AttributeMobileSynchroMaxVersion] == null ? string.Empty : xr[ConstClass.AttributeMobileSynchroMaxVersion].ToString();


							break;
						}
					}
				}
				return _applicationInformations;
			}
			[Browsable(false)]
			set { _applicationInformations = value; }
		}


		#region Listing des applications en installées client.

		public static InstalledClientConfigurationsCollection GetInstalledClientConfigurations(string configFilePrefix)
		{
			var installedConfigurationsFileName = System.IO.Path.Combine(_rootConfigFile, configFilePrefix + ConstClass.SetupConfigurationFile);

			if (!System.IO.File.Exists(installedConfigurationsFileName))
				return null;

			var configurationsCollection = new InstalledClientConfigurationsCollection();
			var xmlConfigs = WcfGenerator.LoadXmlConfigFile(installedConfigurationsFileName);

			// The ".//" prefix finds client configuration items at any depth below the root, not
			// only direct children.
			XmlNodeList list = xmlConfigs.DocumentElement.SelectNodes(".//" + ConstClass.ItemClientConfiguration);
			if (list != null)
			{
				foreach (XmlNode item in list)
				{
					configurationsCollection.Add(new InstalledClientConfiguration()
						{
							ConfigurationName = item.Attributes[ConstClass.AttributeRef].Value,
							ConfigurationType = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), item.Attributes[ConstClass.AttributeConfigurationType].Value)
						});
				}
			}

			return configurationsCollection;
		}
		#endregion
	}

	public class InstalledClientConfigurationsCollection : System.Collections.ObjectModel.Collection<InstalledClientConfiguration>
	{
		public InstalledClientConfigurationsCollection() : base()
		{ }
	}

}
