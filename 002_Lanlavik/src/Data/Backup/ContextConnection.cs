using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Connexion (instance et base) sur laquelle porte un processus de sauvegarde ou de restauration.
    /// </summary>
    [DataContract]
    public class ContextConnection
    {
        /// <summary>Instance SQL Server (vide : celle de la règle de connexion de l'application).</summary>
        [DataMember]
        public string DataSource { get; set; }

        /// <summary>Nom de la base (vide : celle de la règle de connexion de l'application).</summary>
        [DataMember]
        public string BaseName { get; set; }

        /// <summary>La connexion est celle de la règle de connexion de l'application (la base existe déjà).</summary>
        [DataMember]
        public bool UseConnectionStringRule { get; set; }

        /// <summary>
        /// Crée (sans l'ouvrir) la connexion d'administration au contexte : la règle de connexion de l'application,
        /// dont l'instance et la base sont remplacées par celles du contexte quand il les donne et n'utilise pas la règle.
        /// Aucun contexte : aucune connexion.
        /// </summary>
        public static DbConnection GetConnection(ContextConnection contextConnection)
        {
            if (contextConnection == null)
            {
                return null;
            }
            var builder = new SqlConnectionStringBuilder(ConnectBase.ConnectionStringRule.GetConnectionString(ConnectionType.Admin) ?? string.Empty);
            // The application's database, which the administration string does not always name (a server's: master).
            builder.InitialCatalog = new SqlConnectionStringBuilder(ConnectBase.ConnectionStringRule.GetConnectionString() ?? string.Empty).InitialCatalog;
            if (!contextConnection.UseConnectionStringRule)
            {
                if (!string.IsNullOrEmpty(contextConnection.DataSource))
                {
                    builder.DataSource = contextConnection.DataSource;
                }
                if (!string.IsNullOrEmpty(contextConnection.BaseName))
                {
                    builder.InitialCatalog = contextConnection.BaseName;
                }
            }
            var connection = DataAccessProvider.Factory.CreateConnection();
            connection.ConnectionString = builder.ConnectionString;
            return connection;
        }
    }
}
