/*
 * Serves settings kept in a file shared by all users of the machine, at
 * ComputerInformations.AllUsersComputerApplicationFilePath, by forwarding reads and writes to one
 * inner ParameterConfigFileProvider. It follows the same pattern as ApplicationIHMProvider, but
 * types its field as ParameterProviderBase, so calls go through the base class's virtual members.
 */
using Lanlavik.Configuration;
using System;
using System.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
    /// <summary>
    /// Fournisseur pour les paramètres stocké dans le fichier ProgicielComputerInformations.config
    /// </summary>
    public class ComputerApplicationProvider : ParameterProviderBase
    {
        #region // Variables Privées //

        /// <summary>
        /// Declared as ParameterProviderBase, so any provider deriving from it could be placed here
        /// without changing the forwarding methods.
        /// </summary>
        private ParameterProviderBase _innerProvider = new ParameterConfigFileProvider(ComputerInformations.AllUsersComputerApplicationFilePath, true);

        #endregion

        #region Methods
        
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            return _innerProvider.GetPropertyValues(context, collection);
        }

        /// <summary>
        /// Writes go to the same inner instance that served the reads, so values read and saved
        /// through one instance stay tied to one file.
        /// </summary>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            _innerProvider.SetPropertyValues(context, collection);
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            throw new NotImplementedException();
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override void Reset(SettingsContext context)
        {
            throw new NotImplementedException();
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
            throw new NotImplementedException();
        }
        #endregion
   
    }
}
