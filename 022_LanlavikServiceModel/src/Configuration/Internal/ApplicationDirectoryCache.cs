using System.Collections.Generic;
using System.Text;

namespace Lanlavik.ServiceModel.Configuration.Internal
{
    /// <summary>
    /// Cache pour connaître les listes de contrats externes utilisé pour chaque configuration de l'ordo
    /// </summary>
    internal class ApplicationDirectoryCache
    {
        private Dictionary<string, HashSet<string>> _cacheExternalContractAppDirectory =
            new Dictionary<string, HashSet<string>>();


        /// <summary>
        /// Builds the lookup key from every context property value, then the application name, then
        /// the config type, each separated by ";". With values "A" and "B", application "App" and
        /// type T, the key is "A;B;App;T".
        /// </summary>
        private static string GetKey(string applicationName, ExternalContextBase externalContext, ConfigurationType configType)
        {
            StringBuilder stringBuilder = new StringBuilder();
            
            // Only the property values go into the key, not the property names, in the order the
            // dictionary returns them.
            foreach (object value in externalContext.Properties.Values)
            {
                // A null property value throws here.
                stringBuilder.Append(value.ToString());
                stringBuilder.Append(";");
            }
            stringBuilder.Append(applicationName);
            stringBuilder.Append(";");
            stringBuilder.Append(configType);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Ajout d'un nom de contrat au cache, par application, par contexte et par type de config
        /// </summary>
        /// <param name="contractName"> Nom du contrat ajouté </param>
        /// <param name="applicationName"> Nom de lapplication ajoutant ce contrat </param>
        /// <param name="externalContext"> Context externe dans lequel ce contrat est ajouter </param>
        /// <param name="configType"> type de config concerné par l'ajout ddu contrat</param>
        public void Add(string contractName, string applicationName, ExternalContextBase externalContext, ConfigurationType configType)
        {
            var key = GetKey(applicationName,externalContext, configType);
            // The set is created on first use for each key.
            if (!_cacheExternalContractAppDirectory.ContainsKey(key))
            {
                _cacheExternalContractAppDirectory.Add(key, new HashSet<string>());
            }

            // A contract name is stored only once per key.
            if (!_cacheExternalContractAppDirectory[key].Contains(contractName))
            {
                _cacheExternalContractAppDirectory[key].Add(contractName);
            }
        }

        /// <summary>
        /// Indique si le contrat externe contractName est déjà enregistré pour les paramètres applicationName, context et configType
        /// </summary>
        /// <param name="contractName"> Nom du contrat recherché </param>
        /// <param name="applicationName"> Nom de l'application concernée </param>
        /// <param name="externalContext"> Context externe concerné</param>
        /// <param name="configType"> type de config recherché</param>
        public bool Contain(string contractName, string applicationName, ExternalContextBase externalContext, ConfigurationType configType)
        {
            var key = GetKey(applicationName, externalContext, configType);
            // The key is checked first so that an unknown combination returns false instead of
            // throwing.
            return _cacheExternalContractAppDirectory.ContainsKey(key)
                   &&
                   _cacheExternalContractAppDirectory[key].Contains(contractName);
        }
    }
}
