/*
 * Groups static data-access operations that each hand a BusinessResult to a PODataAccessSession:
 * reading the database version extended property, switching the database between single-user and
 * multi-user access, and reading or rewriting report content and report parameter rows. Each
 * method builds a result, opens or receives a Connect, runs its commands inside the session, and
 * calls Complete only if the result still reports success. The version and user-mode methods
 * create and dispose their own connections, while the report methods work on a connection the
 * caller passes in and keeps. UpdateReportParameter reads factory and user parameter XML, merges
 * each pair through MergeReportParameter, then writes the merged XML back.
 */
namespace Lanlavik.Porc.Common
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Diagnostics;
    using Lanlavik.Progiciel.Data;
    using System.Xml;
    using System.Globalization;

    /// <summary>
    /// DAL pour les traitement en base.
    /// </summary>
    public static class DatabaseDal
    {
        /// <summary>
        /// Charge la version de base.
        /// </summary>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult<Version> LoadVersionBaseValue()
        {
            BusinessResult<Version> result = new BusinessResult<Version>();

            // Value starts null so that a version string that fails to parse leaves no version,
            // only the VersionError.
            result.Value = null;

            using (Connect connect = new Connect(ConnectionType.PLATEFORM))
            {
                connect.Open();

                using (PODataAccessSession transaction = new PODataAccessSession(connect, result))
                {
                    using (var cmd = transaction.CreateSqlCommand(string.Empty))
                    {
                        // With every argument null, fn_listextendedproperty looks up the extended
                        // property named VersionBase on the database itself rather than on a
                        // schema object.
                        cmd.CommandText = "SELECT value FROM fn_listextendedproperty('VersionBase', null, null, null, null, null, null)";

                        Version version=null;
                        if (Version.TryParse(cmd.ExecuteScalar().CommandResultAsString,out version))
                            result.Value = version;
                        else
                            result.AddError(BusinessErrorKindsCommon.VersionError, "Common.Messages.VersionBaseError");
                    }

                    // Complete is reached only when neither the session nor the parse branch has
                    // recorded an error on the result.
                    if (result.IsSuccess)
                        transaction.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Positionne la base de données en mode single user </summary>
        /// <returns>Un résultat métier </returns>
        public static BusinessResult SetSingleUserDataBase()
        {
            BusinessResult result = new BusinessResult();

            using (Connect connect = new Connect(ConnectionType.PLATEFORM))
            {
                connect.Open();

                SqlHelper.ClearConnectionPools(connect.CurrentDatabase);

                using (PODataAccessSession transaction = new PODataAccessSession(connect, result))
                {
                    using (var cmd = transaction.CreateSqlCommand(string.Empty))
                    {
                        try
                        {
                            // ROLLBACK IMMEDIATE rolls back open transactions of other connections
                            // and disconnects them at once, instead of waiting for them to finish,
                            // so only one connection remains allowed afterwards.
                            cmd.CommandText = string.Format(
                                       CultureInfo.InvariantCulture,
                                       "ALTER DATABASE [{0}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE",
                                       EscapeIdentifier(connect.CurrentDatabase));
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlCriticalException exception)
                        {
                            // Only SqlCriticalException is caught and turned into a business
                            // error; any other exception leaves the method without a result.
                            Trace.Write(exception, TraceLevel.Error);
                            result.AddError(BusinessErrorKindsCommon.UpdatingDatabaseError, "Common.Messages.SingleUserModeAborted");
                        }
                    }

                    if (result.IsSuccess)
                        transaction.Complete();
                }
            }
            return result;
        }
        /// <summary>
        /// Positionne la base de données en mode multi user </summary>
        /// <returns>Un résultat métier </returns>
        public static BusinessResult SetMultiUserDataBase(string databaseName)
        {
            BusinessResult result = new BusinessResult();

            // Pools are cleared by database name before any connection exists, since this method
            // never connects to the target database itself.
            SqlHelper.ClearConnectionPools(databaseName);

            // The connection targets master, so the ALTER does not have to open a session inside a
            // database that single-user mode may be limiting to one connection.
            using (Connect connect = new Connect("master", ConnectionType.PLATEFORM))
            {
                connect.Open();

                using (PODataAccessSession transaction = new PODataAccessSession(connect, result))
                {
                    using (var cmd = transaction.CreateSqlCommand(string.Empty))
                    {
                        cmd.CommandText = string.Format(
                                   CultureInfo.InvariantCulture,
                                   "ALTER DATABASE [{0}] SET MULTI_USER WITH ROLLBACK IMMEDIATE",
                                   EscapeIdentifier(databaseName));

                        // Unlike the single-user switch, no exception is caught here, so a failing
                        // ALTER propagates to the caller.
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                        transaction.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Protège un nom d'objet SQL destiné à être placé entre crochets
        /// </summary>
        /// <param name="name">Nom à protéger</param>
        /// <returns>Nom protégé</returns>
        private static string EscapeIdentifier(string name)
        {
            // Doubling the closing bracket keeps the name inside one bracketed identifier: "a]b"
            // becomes "a]]b", written as [a]]b]. Null stays null, which string.Format renders as
            // empty text.
            return name == null ? null : name.Replace("]", "]]");
        }

        #region ReportContent

        /// <summary>
        /// Charge les informations sur les modèle de rapport dans un dictionnaire indexé sur l'identifiant du modèle
        /// </summary>
        /// <param name="defaultConnection">Connexion à la base de donner</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult<Dictionary<Guid, string>> LoadReportContent(Connect defaultConnection)
        {
            // The caller keeps ownership of the connection; none of the report methods open or
            // dispose it.
            if (defaultConnection == null)
            {
                throw new ArgumentNullException("defaultConnection");
            }

            BusinessResult<Dictionary<Guid, string>> result = new BusinessResult<Dictionary<Guid, string>>();
            result.Value = new Dictionary<Guid, string>();

            using (PODataAccessSession transaction = new PODataAccessSession(defaultConnection, result))
            {
                using (var cmd = transaction.CreateSqlCommand(
                @"SELECT Id, Name FROM PO.ReportContent"))
                {
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Rows are read only when executing the reader left the result successful;
                        // otherwise the dictionary is returned empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid id = DataReaderHelper.GetGuidValue(dataReader, "Id");
                                string name = DataReaderHelper.GetStringValue(dataReader, "Name");

                                // Dictionary.Add throws ArgumentException if the same Id is
                                // returned twice.
                                result.Value.Add(id, name);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    transaction.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Met à jour le contenu d'un report
        /// </summary>
        /// <param name="defaultConnection">Connexion à la bdd</param>
        /// <param name="reportContentId">Identifiant du report à modifier</param>
        /// <param name="reportContentData">Report compressé en tableau binaire</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult UpdateReportContent(Connect defaultConnection, Guid reportContentId, byte[] reportContentData)
        {
            if (defaultConnection == null)
            {
                throw new ArgumentNullException("defaultConnection");
            }

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession transaction = new PODataAccessSession(defaultConnection, result))
            {
                using (var cmd = transaction.CreateSqlCommand(@"UPDATE PO.ReportContent SET Data=@reportContentData WHERE Id=@reportContentId"))
                {
                    cmd.SetParam("reportContentId", reportContentId);
                    cmd.SetParam("reportContentData", reportContentData);
                    // An Id matching no row leaves the table unchanged; the affected-row count is
                    // not inspected, so the result stays successful.
                    cmd.ExecuteNonQuery();

                }

                if (result.IsSuccess)
                {
                    transaction.Complete();
                }
            }
            return result;

        }
        /// <summary>
        /// Met à jour les définition des rapports
        /// </summary>
        /// <param name="defaultConnection">Connexion vers la BDD</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult UpdateReportParameter(Connect defaultConnection)
        {
            if (defaultConnection == null)
            {
                throw new ArgumentNullException("defaultConnection");
            }

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession transaction = new PODataAccessSession(defaultConnection, result))
            {
                Dictionary<Guid, string> dicoFactoryParams = new Dictionary<Guid, string>();
                // The join gives every report the factory parameters of its functional theme,
                // keyed by report Id; a report matched by two factory rows would make Add throw.
                using (var cmd = transaction.CreateSqlCommand(@"
                        SELECT r.Id AS ReportId, rfp.Data 
                        FROM PO.ReportFactoryParameter rfp 
                            INNER JOIN PO.Report r ON rfp.FunctionalTheme = r.FunctionalTheme "))
                {
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Read runs before the IsSuccess check, so a recorded error stops the loop
                        // after at most one more row has been fetched.
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            Guid reportId = dataReader.GetGuidValue("ReportId");
                            string xmlData = dataReader.GetStringValue("Data");
                            dicoFactoryParams.Add(reportId, xmlData);
                        }
                    }
                }

                Dictionary<int, string> dicoUpdatedParams = new Dictionary<int, string>();
                // All factory rows are read and that reader disposed before this second command is
                // created on the same session.
                if (result.IsSuccess && !dicoFactoryParams.IsEmpty())
                {
                    using (var cmd = transaction.CreateSqlCommand(@"
                            SELECT Id, ReportId, Data 
                            FROM PO.ReportParameter "))
                    {
                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read() && result.IsSuccess)
                            {
                                Guid reportId = dataReader.GetGuidValue("ReportId");
                                // User parameters of reports with no factory parameters are
                                // skipped and never rewritten.
                                if (dicoFactoryParams.ContainsKey(reportId))
                                {
                                    int id = dataReader.GetValue<int>("Id");
                                    string userData = dataReader.GetStringValue("Data");
                                    string factoryData = dicoFactoryParams[reportId];
                                    string updatedData = MergeReportParameter(userData, factoryData);
                                    // Merged XML is collected in memory by parameter row Id; the
                                    // updates run only after this reader has been disposed.
                                    dicoUpdatedParams.Add(id, updatedData);
                                }
                            }
                        }
                    }
                }

                // With nothing to merge, the UPDATE is skipped and the transaction is still
                // completed if no error was recorded.
                if (result.IsSuccess && !dicoUpdatedParams.IsEmpty())
                {
                    using (var cmd = transaction.CreateSqlCommand(@"
                                    UPDATE PO.ReportParameter 
                                    SET Data = @data
                                    WHERE Id = @id "))
                    {
                        foreach (var updateParam in dicoUpdatedParams)
                        {
                            if (result.IsSuccess)
                            {
                                // One command is reused for every row, so the previous row's
                                // parameters are cleared before the next values are bound.
                                cmd.ClearParams();
                                cmd.SetParam("data", updateParam.Value);
                                cmd.SetParam("id", updateParam.Key);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                // A single Complete covers all rows, so either every merged row is kept or, on any
                // recorded error, Complete is not called.
                if (result.IsSuccess)
                {
                    transaction.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Fusionne les xml de paramétrage usine et utilisateur en remplaçant les paramètres de même nom
        /// </summary>
        /// <param name="reportUserParameter">Xml de paramétrage utilisateur</param>
        /// <param name="reportFactoryParameter">Xml de paramétrage usine</param>
        /// <returns>Xml fusionné</returns>
        private static string MergeReportParameter(string reportUserParameter, string reportFactoryParameter)
        {
            XmlDocument fuDoc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities named in the
            // parameter XML; malformed XML still makes LoadXml throw XmlException.
            fuDoc.XmlResolver = null;
            fuDoc.LoadXml(reportFactoryParameter);
            XmlDocument userDoc = new XmlDocument();
            userDoc.XmlResolver = null;
            userDoc.LoadXml(reportUserParameter);
            // The factory document gives the structure: each direct child of its root is kept
            // unless the user document supplies a single replacement.
            for (int paramIndex = 0; paramIndex < fuDoc.DocumentElement.ChildNodes.Count; paramIndex++)
            {
                var fuNode = fuDoc.DocumentElement.ChildNodes[paramIndex];
                // GetElementsByTagName searches the whole user document at any depth, not only the
                // children of its root.
                var userNodeList = userDoc.GetElementsByTagName(fuNode.Name);
                // Zero or several user elements with the same name keep the factory node. Example:
                // factory <P><A>1</A><B>2</B></P> with user <P><A>9</A></P> gives
                // <P><A>9</A><B>2</B></P>.
                if (userNodeList.Count == 1)
                {
                    // ImportNode makes a deep copy owned by the factory document, as a node from
                    // one XmlDocument cannot be inserted into another. ReplaceChild keeps the
                    // child count, so paramIndex still points at the next factory node.
                    var userNode = fuDoc.ImportNode(userNodeList[0], true);
                    fuDoc.DocumentElement.ReplaceChild(userNode, fuNode);
                }
            }

            // The merged factory document is returned as text, ready to be written back to the
            // Data column.
            return fuDoc.OuterXml;
        }
        #endregion ReportParameter
    }
}
