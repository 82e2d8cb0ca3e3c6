using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Scripts SQL incorporés lus dans un encodage donné, avec un délai par lot.
    /// </summary>
    public partial class SqlHelper
    {
        /// <summary>
        /// Exécute sur la base le script SQL d'une ressource incorporée, lu dans l'encodage donné, chaque lot avec
        /// le délai donné (secondes).
        /// </summary>
        public void ExecuteScriptResource(string baseName, string assemblyName, string resourceName, int timeout, Encoding encoding)
        {
            ExecuteScriptResource(baseName, assemblyName, resourceName, null, timeout, encoding);
        }

        /// <summary>
        /// Exécute sur la base le script SQL d'une ressource incorporée (nom complet, cherché dans les assemblages
        /// chargés), lu dans l'encodage donné, chaque paramètre du dictionnaire passé en paramètre SQL et chaque lot
        /// avec le délai donné (secondes).
        /// </summary>
        public void ExecuteScriptResource(string baseName, string assemblyName, string resourceName, IDictionary<string, string> parameters, int timeout, Encoding encoding)
        {
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(resourceName));
            if (assembly == null)
            {
                throw new SqlHelperException(assemblyName + ": SQL script resource not found: " + resourceName, new FileNotFoundException("SQL script resource not found.", resourceName));
            }
            SqlParameter[] sqlParameters = (parameters ?? new Dictionary<string, string>()).Select(p => new SqlParameter(p.Key, (object)p.Value ?? DBNull.Value)).ToArray();
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(resourceName), encoding))
            using (var connection = new ConnectBase(_dataSource, string.IsNullOrEmpty(baseName) ? "master" : baseName, ConnectionType.Admin))
            {
                Open(connection);
                connection.ExecuteScriptStream(reader, timeout, sqlParameters);
            }
        }
    }
}
