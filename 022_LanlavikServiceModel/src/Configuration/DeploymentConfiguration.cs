/*
 * Holds the base data for generating one configuration file: a name, a ConfigurationType parsed
 * from text, deployment groups keyed by name, and a flag that forces persistent services.
 * ClientDeployment builds on it.
 */
using System;

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Contient les informations pour la création d'un fichier de configuration
    /// </summary>
    internal class DeploymentConfiguration
    {
        private string _name = string.Empty;
        private ConfigurationType _configurationType;
        /// <summary>
        /// Starts as an empty dictionary, so the groups are never null unless a caller assigns
        /// null.
        /// </summary>
        private DeploymentGroupDictionary _deploymentGroupCollection = new DeploymentGroupDictionary();
        private bool _forcePersistentServices;

        internal DeploymentConfiguration(string name, string configurationType)
        {
            _name = name;
            // Enum.Parse is case-sensitive here. It throws for null or for a name that is not a
            // ConfigurationType member; "Local" is an example of a valid name.
            _configurationType = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), configurationType);
        }

        internal string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }


        internal ConfigurationType ConfigurationType
        {
            get
            {
                return _configurationType;
            }
            set
            {
                _configurationType = value;
            }
        }

        internal DeploymentGroupDictionary DeploymentGroupCollection
        {
            set
            {
                _deploymentGroupCollection = value;
            }
            get
            {
                return _deploymentGroupCollection;
            }
        }


        internal bool ForcePersistentServices
        {
            get
            {
                return this._forcePersistentServices;
            }
            set
            {
                this._forcePersistentServices = value;
            }
        }
    }
}
