/*
 * Reads required string settings from the client or service section of the setup parameters,
 * throwing when a setting is absent or empty.
 */
using Lanlavik.Configuration;

namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Classes

    internal static class ParamsServicesHelper
    {
        #region Méthodes

        internal static string GetClientKey(string keyName)
        {
            // The indexer result is cast with as, so a missing key, a non-string value and an
            // empty string all end in the same exception.
            string
                keyValue = ((System.Configuration.SettingsBase)SetupParameters.Default.Client)[keyName] as string;

            if (string.IsNullOrEmpty(keyValue))
            {
                throw new AppConfigKeyNotExistException(@"La Clé " + keyName + @" dans le fichier Parameter.Setup.config (Client) n'as pas de valeur ou n'existe pas.");
            }

            return keyValue;
        }

        /// <summary>
        /// Same rule as GetClientKey, applied to the Service section.
        /// </summary>
        internal static string GetServerKey(string keyName)
        {
            string
                keyValue = ((System.Configuration.SettingsBase)SetupParameters.Default.Service)[keyName] as string;

            if (string.IsNullOrEmpty(keyValue))
            {
                throw new AppConfigKeyNotExistException(@"La Clé " + keyName + @" dans le fichier Parameter.Setup.config (Server) n'as pas de valeur ou n'existe pas.");
            }

            return keyValue;
        }
        #endregion
    }
    #endregion
}
