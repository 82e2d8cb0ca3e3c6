using System;
using System.Collections.Generic;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Administration du serveur SQL de l'application.
    /// </summary>
    public class SqlHelper
    {
        private readonly string _dataSource;

        /// <summary>
        /// Helper on the data source of the application's connection rule.
        /// </summary>
        public SqlHelper()
        {
            using (var connection = new ConnectBase(ConnectionType.Admin))
            {
                _dataSource = connection.DataSource;
            }
        }

        /// <summary>
        /// Helper on the given data source.
        /// </summary>
        public SqlHelper(string dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>Instance SQL Server administrée.</summary>
        public string DataSource
        {
            get { return _dataSource; }
        }

        /// <summary>Version du serveur SQL.</summary>
        public Version SqlServerVersion
        {
            get
            {
                using (var connection = CreateConnection())
                {
                    connection.Open();
                    using (var command = connection.CreateSqlCommand("SELECT CAST(SERVERPROPERTY('ProductVersion') AS nvarchar(128))"))
                    {
                        return new Version((string)command.ExecuteScalar());
                    }
                }
            }
        }

        private ConnectBase CreateConnection()
        {
            return new ConnectBase(_dataSource, "master", ConnectionType.Admin);
        }
        /// <summary>
        /// Bases du serveur : nom logique vers fichier de données physique.
        /// </summary>
        public Dictionary<string, string> GetBases()
        {
            var bases = new Dictionary<string, string>();
            using (var connection = CreateConnection())
            {
                connection.Open();
                using (var command = connection.CreateSqlCommand("SELECT d.name, mf.physical_name FROM sys.databases d INNER JOIN sys.master_files mf ON mf.database_id = d.database_id AND mf.type = 0"))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        bases[reader.GetString(0)] = reader.GetString(1);
                    }
                }
            }

            return bases;
        }
    }
}
