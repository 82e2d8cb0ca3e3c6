/*
 * Settings provider that forwards every read and write to a ParameterConfigFileProvider bound to
 * UserInformations.UserComputerApplicationFilePath, so these settings live in that file rather
 * than in LanlavikProvider's file.
 */
using System.Configuration;

namespace Lanlavik.Progiciel.Configuration
{
    public class UserComputerApplicationProvider : Lanlavik.Configuration.ParameterProviderBase
    {
        /// <summary>
        /// The path is taken once, when the provider is created.
        /// </summary>
        private Lanlavik.Configuration.ParameterProviderBase _innerProvider = new Lanlavik.Configuration.ParameterConfigFileProvider(Lanlavik.Progiciel.UserInformations.UserComputerApplicationFilePath, true);

        #region SettingsProvider Members

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            return _innerProvider.GetPropertyValues(context, collection);
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            _innerProvider.SetPropertyValues(context, collection);
        }

        #endregion
    }
}
