/*
 * Serves application settings by handing every read and write to one ParameterConfigFileProvider
 * bound to the path in ApplicationInformations.ApplicationConfigFilePath. The inner provider is
 * built once per instance by the field initializer, so all calls on the same instance go through
 * the same object.
 */
using Lanlavik.Configuration;
using System;
using System.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IHM")]
    public class ApplicationIHMProvider : ParameterProviderBase
    {
        #region // Variables Privées //

        /// <summary>
        /// Created with the instance and never replaced. Changing the target path or the second
        /// argument here affects both reads and writes at once.
        /// </summary>
        private ParameterConfigFileProvider _innerProvider = new ParameterConfigFileProvider(ApplicationInformations.ApplicationConfigFilePath, true);

        #endregion

        #region Methods
        /// <summary>
        /// Returns the collection built by the inner provider for the requested properties, without
        /// changing it.
        /// </summary>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            return _innerProvider.GetPropertyValues(context, collection);
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            _innerProvider.SetPropertyValues(context,collection);
        }
        
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override System.Configuration.SettingsPropertyValue GetPreviousVersion(System.Configuration.SettingsContext context, System.Configuration.SettingsProperty property)
        {
            throw new NotImplementedException();
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override void Reset(System.Configuration.SettingsContext context)
        {
            throw new NotImplementedException();
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override void Upgrade(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyCollection properties)
        {
            throw new NotImplementedException();
        }
        #endregion
   
    }
}
