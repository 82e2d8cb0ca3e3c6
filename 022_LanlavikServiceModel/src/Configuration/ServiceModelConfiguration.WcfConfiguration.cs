/*
 * Reads the binding parameter file for the server or client side. GetWcfConfigurationParamPath
 * takes the side's directory setting from SetupParameters, resolves it through ConfigDeployment
 * and combines it with the current assembly path. LoadWcfConfigurationParam loads the
 * configuration file from that folder and maps each binding element's name to its compression and
 * message encoding types.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Lanlavik.Configuration;
using System.Globalization;

namespace Lanlavik.ServiceModel.Configuration
{
    static class WcfConfiguration
    {

        /// <summary>
        /// Each binding node needs name, compression type and message encoding attributes whose
        /// values are enum member names, matched case-sensitively. A missing attribute, an unknown
        /// value, a duplicate name or a missing binding configuration section throws.
        /// </summary>
        public static Dictionary<string, BindingConfiguration> LoadWcfConfigurationParam(Side side)
        {
            string folderPath = GetWcfConfigurationParamPath(side);
            string filePath = Path.Combine(folderPath, ConstClass.FileConfigurationConfig);

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(filePath);
            XmlNode boundsNode = xmlDocument.DocumentElement.SelectSingleNode(".//" + ConstClass.ItemBindingConfiguration);
            Dictionary<string, BindingConfiguration> bindingsConfiguration = new Dictionary<string,BindingConfiguration>();
            foreach (XmlNode bindingNode in boundsNode.SelectNodes(".//" + ConstClass.ItemBinding))
            {
                string nom = bindingNode.Attributes[ConstClass.AttributeName].Value;
                BindingConfiguration bindingConfiguration = new BindingConfiguration();
                bindingConfiguration.CompressionType = (Compression.CompressionType)Enum.Parse(typeof(Compression.CompressionType),bindingNode.Attributes[ConstClass.AttributeCompressionType].Value);
                bindingConfiguration.MessageEncodingType = (MessageEncodingType)Enum.Parse(typeof(MessageEncodingType), bindingNode.Attributes[ConstClass.AttributeMessageEncodingType].Value);
                bindingsConfiguration.Add(nom, bindingConfiguration);

            }
                
            return bindingsConfiguration;
        }


        internal static string GetWcfConfigurationParamPath(Side side)
        {
            object paramValue = null;
            // Any side other than Server reads the client key. A missing key raises
            // AppConfigKeyNotExistException naming the side.
            if (side == Side.Server)
            {
                paramValue = SetupParameters.Default.Service["ServicesParamsDirectoryPath"];
                if (paramValue == null)
                {
                    throw new AppConfigKeyNotExistException(string.Format(CultureInfo.InvariantCulture, "La Clé \'ServicesParamsDirectoryPath\' dans le fichier Parameter.Setup.config {0} n\'existe pas.", side.ToString()));
                }
            }
            else
            {
                paramValue = SetupParameters.Default.Client["ApplicationParamsDirectoryPath"];
                if (paramValue == null)
                {
                    throw new AppConfigKeyNotExistException(string.Format(CultureInfo.InvariantCulture, "La Clé \'ApplicationParamsDirectoryPath\' dans le fichier Parameter.Setup.config {0} n\'existe pas.", side.ToString()));
                }
            }

            // Path.Combine returns the second part alone when it is rooted, so an absolute
            // parameter directory overrides the assembly path.
            return Path.Combine(Lanlavik.IO.PathUtils.GetCurrentAssemblyPath(), Convert.ToString(ConfigDeployment.GetWcfParamsDirectory(paramValue.ToString()), CultureInfo.InvariantCulture));
        }
    }
}
