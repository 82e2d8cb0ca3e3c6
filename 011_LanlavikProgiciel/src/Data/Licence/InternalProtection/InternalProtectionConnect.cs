/*
 * Database connection used to read and write the internal licence, opened by default on master
 * with ConnectionType.Connect. The constructor wraps the base connection string rule in a
 * FallbackDataSourceConnectionStringRule with SqlHelper.DefaultDataSource, then creates the
 * connection object. DataSource exposes the instance name from the resulting connection string for
 * helpers that must reach the same server.
 */
using System;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Progiciel.Data.Licence.InternalProtection
{
    /// <summary>
    /// La classe InternalProtectionConnect représente la connexion à effectuer
    /// pour la lecture ou l'écriture d'une licence interne dans les bases de
    /// données.
    /// </summary>
    internal class InternalProtectionConnect : Connect
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe InternalProtectionConnect.
        /// </summary>
        internal InternalProtectionConnect()
            : this("master", ConnectionType.Connect)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe InternalProtectionConnect.
        /// </summary>
        /// <param name="databaseName">Nom de la base de données.</param>
        /// <param name="connectionType">Type de connection.</param>
        internal InternalProtectionConnect(string databaseName, ConnectionType connectionType)
            : base(databaseName, connectionType)
        {
            this.LocalConnectionStringRule =
                new FallbackDataSourceConnectionStringRule(ConnectionStringRule, SqlHelper.DefaultDataSource);

            // La connection doit etre ouverte sur master pour bien prendre en
            // compte la réplication.
            this._connection = this.CreateNewConnection();
        }

        /// <summary>
        /// Obtient la source de données (instance SQL Server) utilisée pour cette connection.
        /// </summary>
        /// <value>La source de données (instance SQL Server) utilisée pour cette connection.</value>
        public string DataSource
        {
            get
            {
                // Parsed again on every access; e.g. a string containing "Data
                // Source=SRV\SQLEXPRESS" gives SRV\SQLEXPRESS.
                SqlConnectionStringBuilder sqlConnectionStringBuilder =
                    new SqlConnectionStringBuilder(this.ConnectionString);

                return sqlConnectionStringBuilder.DataSource;
            }
        }
    }
}
