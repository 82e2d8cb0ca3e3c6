using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Resources;
using System.CodeDom.Compiler;
using System.Configuration;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using System.Diagnostics;
using System.Security.Permissions;

namespace Lanlavik.Configuration
{
    /// <summary>
    /// Classe de base contenant les méthods calculant la valeur des paramètres
    /// </summary>
    [SettingsGroupName("Default")]
    public class CommandLineParametersBase : ParameterSectionBase
    {
        [global::System.ThreadStatic()]
        private static CommandLineParametersBase defaultInstance;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public static CommandLineParametersBase Default
        {
            get
            {
                if ((CommandLineParametersBase.defaultInstance == null))
                {
                    CommandLineParametersBase.defaultInstance = ((CommandLineParametersBase)(global::System.Configuration.SettingsBase.Synchronized(new CommandLineParametersBase())));
                }
                return CommandLineParametersBase.defaultInstance;
            }
        }

        private SimulateSection _simulate;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public SimulateSection Simulate
        {
            get
            {
                if ((_simulate == null))
                {
                    _simulate = new SimulateSection(this);
                }
                return _simulate;
            }
        }

        private OverrideClientSection _overrideClient;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "14.0.2.0")]
        public OverrideClientSection OverrideClient
        {
            get
            {
                if ((_overrideClient == null))
                {
                    _overrideClient = new OverrideClientSection(this);
                }
                return _overrideClient;
            }
        }
    }
}

namespace Lanlavik.Configuration
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Fournisseur de la ligne de commande
    /// </summary>
    public class CommandLineProvider : ParameterProviderBase
    {
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection result = new ParameterCommandLineProvider().GetPropertyValues(context, collection);
            // Get section settings
            string sectionName = GetSectionName(context);

            Dictionary<SettingsPropertyValue, object> valueToOverride = new Dictionary<SettingsPropertyValue, object>();

            // Pour les paramètres pour lesquels on n'a pas de valeur de la ligne de commande, 
            //on teste si on une variable d'environnement du nom XXXXX.YYYYY 
            //XXXXX : Nom de la section contenant le paramètre
            //YYYYY : Nom du paramètre lui-même
            foreach (SettingsPropertyValue property in result)
            {
                // Variables
                string cfmParameterName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", sectionName, property.Name);

                // Compare standard values
                if (property.SerializedValue == property.Property.DefaultValue)
                {
                    bool gotBoolVariables;
                    // Booleans have special rules
                    if ((property.Property.PropertyType == typeof(bool)) || (property.Property.PropertyType == typeof(bool?))) // Trying to get the value from the environment only for true/false
                    {
                        if (EnvironmentVariableHelper.TryGetBoolean(cfmParameterName, out gotBoolVariables))
                        {
                            if (gotBoolVariables)
                            {
                                valueToOverride[property] = "true"; // Don't use true, case sensitivity fails
                            }
                            else
                            {
                                valueToOverride[property] = "false"; // Don't use false, case sensitivity fails
                            }
                            continue;
                        }
                    }

                    string gotVariables;
                    // All other types get tested here
                    if (EnvironmentVariableHelper.TryGetNotEmpty(cfmParameterName, out gotVariables))
                    {
                        valueToOverride[property] = gotVariables;
                    }
                }
            }

            // Values from the environment win over the ini files, so they are kept apart here.
            Dictionary<SettingsPropertyValue, object> environmentValues = new Dictionary<SettingsPropertyValue, object>(valueToOverride);

            List<string> iniFilesURI = new List<string>();
            string iniName = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".ini";
            if (System.IO.File.Exists(iniName))
            {
                iniFilesURI.Add(iniName);
            }

            for (int numberForIni = 1; numberForIni < 5; numberForIni++)
            {
                string fileExtension = (numberForIni == 1) ? string.Empty : numberForIni.ToString(CultureInfo.InvariantCulture);
                string iniFileToTest = CommandLineHelper.GetValueFlag("IniFile" + fileExtension, string.Empty);
                if (!string.IsNullOrEmpty(iniFileToTest))
                {
                    iniFilesURI.Add(iniFileToTest);
                }
            }

            foreach (string iniFile in iniFilesURI)
            {
                SettingsPropertyValueCollection results = GetIniFileValues(iniFile, context, collection);
                // Compare standard values
                foreach (SettingsPropertyValue property in result)
                {
                    if (property.SerializedValue == property.Property.DefaultValue && !environmentValues.ContainsKey(property))
                    {
                        foreach (SettingsPropertyValue settingsFromIni in results)
                        {
                            if (string.Equals(settingsFromIni.Name, property.Name, StringComparison.Ordinal)) // Nom parametre
                            {
                                if (settingsFromIni.SerializedValue != null)
                                {
                                    valueToOverride[property] = settingsFromIni.SerializedValue;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            foreach (var mappedValue in valueToOverride)
            {
                mappedValue.Key.SerializedValue = mappedValue.Value;
            }

            return result;
        }

        private static SettingsPropertyValueCollection GetIniFileValues(string iniFile, SettingsContext context, SettingsPropertyCollection collection)
        {
            ParameterIniFileProvider provider = new ParameterIniFileProvider(iniFile);
            try
            {
                return provider.GetPropertyValues(context, collection);
            }
            catch (ArgumentException e)
            {
                throw new ArgumentException(e.Message + " : " + iniFile);
            }
        }

        /// <summary>
        /// Une méthode qui retourne le nom de la section
        /// </summary>
        /// <param name="context">Context fournissant des propriétés sur le contexte lors de l'appel</param>
        /// <returns> Le nom de la section</returns>
        protected override string GetSectionName(SettingsContext context)
        {
            // Remove Default.[ScopeName] ou Default[ScopeName]
            return ((string)context["GroupName"]).Replace("Default.", string.Empty).Replace("Default", string.Empty);
        }
    }
}
