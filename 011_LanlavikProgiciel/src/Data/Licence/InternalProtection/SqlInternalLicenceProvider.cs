/*
 * Reads the internal licence blob from the InternalLicence table of master and writes it through
 * an embedded SQL script. Reading returns the blob as a MemoryStream, or null when nothing is
 * stored or SQL Server fails; errors from the query itself add no violation, while other
 * SqlExceptions are reported in the BusinessResult. Writing runs the script on master of the
 * connected instance and then on every other instance found on the same server machine. Failures
 * on those other instances are ignored, while SqlExceptions outside that loop are reported.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Licence.IO;
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence.InternalProtection
{
    /// <summary>
    /// La classe SqlInternalLicenceProvider fournit des méthodes permettant
    /// de lire ou d'écrire une licence interne dans les bases de données.
    /// Les opérations d'écriture s'effectue sur la base de données master
    /// mais aussi sur les instances SQL Server "Express".
    /// </summary>
    public static class SqlInternalLicenceProvider
    {
        /// <summary>
        /// Retourne la licence interne contenue dans la base de données MASTER.
        /// </summary>
        /// <param name="br">Résultat de l'opération.</param>
        /// <param name="sqlServerDateTimeNow">CAD normé qui représente la date du sqlserver.</param>
        /// <returns>La licence interne contenue dans la base de données MASTER ou null.</returns>
        public static Stream GetInternalLicence(out BusinessResult br, out DateTime sqlServerDateTimeNow)
        {
            br = new BusinessResult();
            // Local time is set first so the out parameter has a value even if reading the server
            // time throws; on success the server's time replaces it.
            sqlServerDateTimeNow = DateTime.Now;
            object response;

            try
            {
                using (InternalProtectionConnect connect = new InternalProtectionConnect())
                {
                    // Read before Open, through a separate SqlHelper on the same data source.
                    sqlServerDateTimeNow = (new SqlHelper(connect.DataSource)).DateTimeNow;
                    connect.Open();

                    using (var com = connect.CreateSqlCommand("SELECT TOP 1 InternalLicence FROM InternalLicence"))
                    {
                        try
                        {
                            // A failing query returns null at once, without adding a violation.
                            response = com.ExecuteScalar();
                        }
                        catch (SqlException)
                        {
                            return null;
                        }
                    }

                    // A NULL column value arrives as DBNull and means no licence is stored.
                    if (response == DBNull.Value)
                    {
                        return null;
                    }

                    // With no row, ExecuteScalar returns null and the cast keeps it null, so the
                    // check below sees it.
                    byte[] internalLicenceBytes = (byte[])response;
                    if (EnumerableHelper.IsNullOrEmpty<byte>(internalLicenceBytes))
                    {
                        return null;
                    }

                    // A new MemoryStream starts at position 0, ready for
                    // InternalLicenceBase.LoadFromStream.
                    return new MemoryStream(internalLicenceBytes);
                }
            }
            catch (SqlException ex)
            {
                // Reached for SqlExceptions outside the query, such as when opening the connection
                // or reading the server time; the exception message goes into the violation.
                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InternalLicenceRef.ReadInternalLicenceError,
                    BusinessViolationLevel.Error, ResourceTypes.Exception, ex.Message);

                return null;
            }
        }

        /// <summary>
        /// Enregistre la licence interne dans les bases de données :
        /// - Base de données MASTER ;
        /// - Instances SQL Server "Express".
        /// </summary>
        /// <param name="internalLicence">Flux contenant la licence interne.</param>
        /// <param name="br">Résultat de l'opération.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void SetInternalLicence(Stream internalLicence, out BusinessResult br)
        {
            if (internalLicence == null)
            {
                throw new ArgumentNullException("internalLicence");
            }

            if (!internalLicence.CanSeek)
            {
                throw new ArgumentException("The stream can't seeking.", "internalLicence");
            }

            // The checks throw before br is assigned, so a caller gets an exception here, not a
            // BusinessResult.
            if (internalLicence.Length <= 0)
            {
                throw new ArgumentOutOfRangeException("internalLicence");
            }

            br = new BusinessResult();

            try
            {
                // Built once and reused for every instance the script runs on below.
                SqlParameter[] parameters = new SqlParameter[]
                {
                    SqlParameterHelper.GetParameter("@InternalLicence", internalLicence)
                };

                // The script is an embedded resource of this assembly under this exact name; if
                // the name does not match, GetManifestResourceStream returns null and the
                // StreamReader constructor throws.
                using (StreamReader responseSqlScript =
                    new StreamReader(
                        Assembly.GetExecutingAssembly().GetManifestResourceStream(
                            "Lanlavik.Progiciel.Data.Licence.InternalProtection.Ressources.CreateOrUpdateInternalLicence.sql")))
                {
                    using (InternalProtectionConnect connect = new InternalProtectionConnect())
                    {
                        SqlHelper sqlHelper = new SqlHelper(connect.DataSource);
                        // First write, to master of the connected instance; a SqlException here
                        // skips the other instances and is reported in br.
                        sqlHelper.ExecuteScriptStream(responseSqlScript, "master", parameters);

                        string targetServerInstanceName = string.Empty;
                        string fullNameCurrentServer = sqlHelper.DataSource;

                        // Only a named instance contains a backslash; e.g. "SRV\SQLEXPRESS" gives
                        // "SQLEXPRESS" through Path.GetFileName, while a default instance leaves
                        // the name empty.
                        if (fullNameCurrentServer.Contains("\\"))
                        {
                            targetServerInstanceName = Path.GetFileName(fullNameCurrentServer);
                        }

                        string serverName = sqlHelper.SqlServerMachineName;
                        foreach (string serverInstance in SqlHelper.GetServerInstances(serverName))
                        {
                            // Skips the instance already written, comparing names
                            // case-insensitively.
                            if (!string.Equals(targetServerInstanceName, serverInstance, StringComparison.OrdinalIgnoreCase))
                            {
                                // Rewound so the script runs from its beginning on each instance.
                                responseSqlScript.BaseStream.Seek(0, SeekOrigin.Begin);
                                // Any failure on another instance is swallowed, SqlException or
                                // not, so one unreachable instance does not stop the rest.
                                try
                                {
                                    SqlHelper otherInstanceSqlHelper = new SqlHelper(serverName, serverInstance);
                                    otherInstanceSqlHelper.ExecuteScriptStream(responseSqlScript, "master", parameters);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                // Only a SqlException is caught here; other exception types reach the caller.
                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InternalLicenceRef.WriteInternalLicenceError,
                    BusinessViolationLevel.Error, ResourceTypes.Exception, ex.Message);
            }
        }
    }
}
