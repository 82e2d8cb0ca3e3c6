using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;
using static Lanlavik.Data.ConnectBase;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Helper de classe technique.
    /// </summary>
    public static class BackupProviderTechnicHelper
    {
        #region Methode statique

        #region assesseurs

        /// <summary>
        /// Obtention du nom de l'instance en cours.
        /// </summary>
        /// <returns>
        /// Le nom de l'instance en cours; Si l'instance n'est pas connue alors la chaîne est vide mais jamais null.
        /// </returns>
        internal static string GetCurrentInstance()
        {
            // The result starts empty, so the method returns an empty string and never null when
            // the instance is unknown.
            string currentBaseOfInstance = string.Empty;
            string connectionString = ConnectionStringRule.GetConnectionString();

            if(!string.IsNullOrEmpty(connectionString))
            {
                SqlConnectionStringBuilder builder = null;
                try
                {
                    // A malformed connection string makes this constructor throw; those errors are
                    // swallowed and leave the builder null.
                    builder = new SqlConnectionStringBuilder(connectionString);
                }
                catch(KeyNotFoundException)
                {
                }
                catch(System.FormatException)
                {
                }
                catch(System.ArgumentException)
                {
                }

                if(builder != null)
                {
                    // DataSource is the server or instance part of the connection string.
                    currentBaseOfInstance = builder.DataSource;
                }
            }
            return currentBaseOfInstance;
        }

        /// <summary>
        /// Obtention du nom de la base en cours.
        /// </summary>
        /// <returns>
        /// Le nom de la base en cours; Si la base n'est pas connue alors la chaîne est vide mais jamais null.
        /// </returns>
        internal static string GetCurrentBaseName()
        {
            // The result starts empty, so the method returns an empty string and never null when
            // the base is unknown.
            string currentBaseOfInstance = string.Empty;
            string connectionString = ConnectionStringRule.GetConnectionString();

            if(!string.IsNullOrEmpty(connectionString))
            {
                SqlConnectionStringBuilder builder = null;
                try
                {
                    // Parse errors are swallowed as in GetCurrentInstance, giving an empty name
                    // instead of an exception.
                    builder = new SqlConnectionStringBuilder(connectionString);
                }
                catch(KeyNotFoundException)
                {
                }
                catch(System.FormatException)
                {
                }
                catch(System.ArgumentException)
                {
                }

                if(builder != null)
                {
                    // InitialCatalog is the database part of the connection string.
                    currentBaseOfInstance = builder.InitialCatalog;
                }
            }
            return currentBaseOfInstance;
        }
        #endregion
        #endregion

        #region Methodes

        /// <summary>
        /// Obtention de l'identifiant du provider pour les descriptions.
        /// </summary>
        public static System.Guid IdProviderForDescription
        {
            get
            {
                // A fixed id, used when no default provider id is registered.
                return new System.Guid("FA7C82F3-CF02-4275-B2B7-02BDC4CD0FD4");
            }
        }
        #endregion
    }
}
