/*
 * Moves table contents between SQL Server and XML files, and runs SQL scripts stored in INI-style
 * files. On import, FileToDataBase reads a list of table names and passes each matching .XML file
 * to StreamToDataBase. StreamToDataBase fills a session temporary table with a bulk copy fed by a
 * reader built from ReaderType. It then merges that table into the target by primary key, or
 * replaces the target's rows. On export, DataBaseToFile writes each listed table to an .xml file
 * through a writer built from WriterType. ReaderType and WriterType must be set before those
 * calls, and the public entry points report failures through the shared static Errors list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.IO;

namespace Lanlavik.Progiciel.Data.DatabaseUtils
{
    public static class FileDataManager
    {
        private static Type _readerType;
        private static Type _writerType;
        /// <summary>
        /// Incremented on every StreamToDataBase call and appended to the temporary table name, so
        /// repeated imports of one table in the same session get distinct names.
        /// </summary>
        private static int _tempTableUniqueId;

        /// <summary>
        /// Each caught failure adds three entries: exception source, message, and a "-----"
        /// separator. FileToDataBase, DataBaseToFile, ExecuteBellatroSqlFile and CreateTablesFile
        /// clear it on entry, so callers read it right after the call.
        /// </summary>
        public static List<string> Errors = new List<string>();

        /// <summary>
        /// Must name a type with a constructor taking an XmlReader and implementing IDataReader,
        /// because StreamToDataBase builds it with Activator. While it is null, StreamToDataBase
        /// creates the temporary table and then stops.
        /// </summary>
        public static Type ReaderType
        {
            get { return _readerType; }
            set { _readerType = value; }
        }

        /// <summary>
        /// Must name a type with a constructor taking a Stream and implementing IDataWriter. While
        /// it is null, DataBaseToFile still creates each .xml file but writes nothing into it.
        /// </summary>
        public static Type WriterType
        {
            get { return _writerType; }
            set { _writerType = value; }
        }

        /// <summary>
        /// Brackets every dot-separated part and doubles any closing bracket inside a part. For
        /// example "IW.My]Tab" becomes "[IW].[My]]Tab]", and "#tIW_Client_3" becomes
        /// "[#tIW_Client_3]".
        /// </summary>
        private static string QuoteTableName(string tableName)
        {
            string[] parts = tableName.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "[" + parts[i].Replace("]", "]]") + "]";
            }

            return string.Join(".", parts);
        }

        /// <summary>
        /// For each column of the desired schema (the target table), finds the column with the same
        /// case-sensitive name in the source reader's schema and maps source ordinal to desired
        /// ordinal. For example, source (Id, Name) against target (Name, Id, Extra) gives 0→1 and
        /// 1→0, and Extra is left unmapped. Columns with no name match get no mapping at all.
        /// </summary>
        private static void SetColumnsMapping(SqlBulkCopy copier, IDataReader originalReader, IDataReader desiredReader)
        {
            var originalSchema = originalReader.GetSchemaTable();

            int originalOrdinal;
            int desiredOrdinal;

            foreach (DataRow row in desiredReader.GetSchemaTable().Rows)
            {
                foreach (DataRow compareRow in originalSchema.Rows)
                {
                    if (string.Equals(compareRow[SchemaTableColumn.ColumnName].ToString(), row[SchemaTableColumn.ColumnName].ToString(), StringComparison.Ordinal))
                    {
                        if (!int.TryParse(compareRow[SchemaTableColumn.ColumnOrdinal].ToString(), out originalOrdinal) ||
                            !int.TryParse(row[SchemaTableColumn.ColumnOrdinal].ToString(), out desiredOrdinal))
                        {
                            // When either ordinal is not an integer, the search stops for this
                            // column, which stays unmapped.
                            break;
                        }

                        copier.ColumnMappings.Add(new SqlBulkCopyColumnMapping(originalOrdinal, desiredOrdinal));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// File to DataBase
        /// </summary>
        public static void FileToDataBase(string XMLFileList)
        {
            // A null connection string leaves ConnectBase.DBConnectionString as it already is.
            FileToDataBase(XMLFileList, null);
        }

        /// <summary>
        /// File to DataBase
        /// </summary>
        public static void FileToDataBase(string XMLFileList, string connectionString)
        {
            Errors.Clear();
            try
            {
                var allFiles = new List<string>();

                // Récupère les noms de tous les fichiers à importer
                try
                {
                    // A list created just above has capacity 0, so the list file is read on every
                    // call.
                    if (allFiles.Capacity == 0)
                    {
                        // Each line is taken as one table name, optionally schema-qualified. Blank
                        // lines are kept as entries too.
                        using (var stream = File.Open(XMLFileList, FileMode.Open, FileAccess.Read))
                        using (var fileListReader = new StreamReader(stream))
                        {
                            string entry;
                            while ((entry = fileListReader.ReadLine()) != null)
                            {
                                allFiles.Add(entry);
                            }
                            Console.WriteLine(FrameworkResources.Instance.GetString("GetXMLFileSucces"));
                        }
                    }

                    if (!string.IsNullOrEmpty(connectionString))
                    {
                        // Assigned before the Connect below is constructed, so the new string is
                        // in place when that connection is created.
                        ConnectBase.DBConnectionString = connectionString;
                    }

                    using (Connect instance = new Connect())
                    {
                        // Ouverture de la connexion
                        instance.Open();

                        // Each entry is looked up next to the list file. For example, list
                        // "C:\imp\tables.txt" with entry "IW.Client" gives "C:\imp\IW.Client.XML".
                        // A missing file is logged and skipped, while any exception from
                        // StreamToDataBase ends the loop and is logged by the catch below.
                        foreach (string file in allFiles)
                        {
                            // Récupère le nom du fichier représenté par le table
                            string myFile = Path.GetDirectoryName(XMLFileList) + "\\" + file + ".XML";
                            if (File.Exists(myFile))
                            {
                                // Récupère une instance du fichier
                                using (var xmlStream = File.Open(myFile, FileMode.Open, FileAccess.Read))
                                {
                                    StreamToDataBase(xmlStream, file, instance);
                                }
                            }
                            else
                            {
                                // Si le fichier n'existe pas -> Enregistrement dans le log
                                Errors.Add("Fichier " + myFile + " non trouvé");
                                Errors.Add("-----");
                            }
                        }
                        Console.WriteLine(FrameworkResources.Instance.GetString("ImportSucces"));
                    }
                }
                catch (Exception ex)
                {
                    // Ajout de l'exception à la liste des erreurs
                    Errors.Add(ex.Source);
                    // The inner and outer handlers record the same three entries, so the error
                    // layout is identical whichever level catches.
                    Errors.Add(ex.Message);
                    Errors.Add("-----");
                }
            }
            catch (Exception ex)
            {
                // Ajout de l'exception à la liste des erreurs
                Errors.Add(ex.Source);
                Errors.Add(ex.Message);
                Errors.Add("-----");
            }
        }

        /// <summary>
        /// Read XML stream and copy it into database table.
        /// </summary>
        /// <param name="stream"> The stream containing the xml.</param>
        /// <param name="tableName">The name of the table.</param>
        /// <param name="connection">The connection to use.</param>
        /// <param name="deleteWhenNotMachedBySource">Set WHEN MATCHED BY SOURCE cause of the query MERGE, default value is false.</param>
        /// <param name="additionalClauseAfterWhenNotMatchedBySource">Add optional filter in WHEN MATCHED BY SOURCE cause of the query MERGE, ex:Set_ To_Delete = 1.</param>
        public static void StreamToDataBase(Stream stream, string tableName, ConnectBase connection, bool deleteWhenNotMachedBySource = false, string additionalClauseAfterWhenNotMatchedBySource = null)
        {
            // Unlike the public wrappers, this method throws on null arguments and lets database
            // or XML exceptions reach the caller without touching Errors.
            if (tableName == null)
            {
                throw new ArgumentNullException("tableName");
            }

            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // Dots are replaced so that QuoteTableName does not split the temporary name. For
            // example, the third call for "IW.Client" gives "#tIW_Client_3".
            string tempTableName = tableName.Replace(".", "_");
            _tempTableUniqueId++;
            string temporaryTableName = string.Format(CultureInfo.InvariantCulture, "#t{0}_{1}", tempTableName, _tempTableUniqueId.ToString(CultureInfo.InvariantCulture));

            string temporaryTableCreationStatement = string.Empty;
            // The stored procedure returns the CREATE statement text for the temporary table as a
            // scalar. It runs on the same connection as the bulk copy and the merge, since a #
            // table is visible only to the session that created it.
            using (var temporaryTableSchemaQuery = connection.CreateSqlCommand("IW.PSCreateTemporaryTable"))
            {
                temporaryTableSchemaQuery.CommandType = CommandType.StoredProcedure;
                temporaryTableSchemaQuery.Parameters.Add(new SqlParameter("@eTableSource", tableName));
                temporaryTableSchemaQuery.Parameters.Add(new SqlParameter("@eTableDest", temporaryTableName));
                temporaryTableCreationStatement = (string)temporaryTableSchemaQuery.ExecuteScalar();
            }

            using (var temporaryTableCreationQuery = connection.CreateSqlCommand(temporaryTableCreationStatement))
            {
                temporaryTableCreationQuery.ExecuteNonQuery();
            }

            // Comments, processing instructions and insignificant whitespace are skipped, so the
            // data reader sees only element and text nodes.
            var settings = new XmlReaderSettings
            {
                IgnoreComments = true,
                IgnoreProcessingInstructions = true,
                IgnoreWhitespace = true
            };

            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                // The cast requires the connection behind ConnectBase to be a SqlConnection. Any
                // other provider fails here.
                using (SqlBulkCopy bulkCopier = new SqlBulkCopy((SqlConnection)connection.CurrentConnection))
                {
                    // Moves the reader onto the first node before it is handed to the ReaderType
                    // instance.
                    reader.Read();

                    if (ReaderType != null)
                    {
                        using (var dbDataReader = Activator.CreateInstance(ReaderType, new object[] { reader }) as IDataReader)
                        {
                            if (dbDataReader != null)
                            {
                                // SELECT * on the target table is used only for its schema when
                                // building the column mappings. This reader is closed before
                                // WriteToServer runs on the same connection.
                                using (var tempTable = connection.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", QuoteTableName(tableName))))
                                using (var tempTableReader = tempTable.ExecuteReader())
                                {
                                    SetColumnsMapping(bulkCopier, dbDataReader, tempTableReader);
                                }

                                // Timeout is in seconds, so a single bulk copy may run up to ten
                                // minutes.
                                bulkCopier.BulkCopyTimeout = 600;
                                // Destination ordinals came from the target table, so they line up
                                // only while the temporary table keeps the target's column order.
                                bulkCopier.DestinationTableName = temporaryTableName;
                                bulkCopier.WriteToServer(dbDataReader);
                            }

                            // Tables with a primary key are merged row by row. Tables without one
                            // have their whole contents replaced by the temporary table.
                            if (HasPrimaryKey(connection, tableName))
                            {
                                // An unqualified name defaults to schema dbo. For "IW.Client" the
                                // schema is IW and the table is Client, and any parts after the
                                // second are ignored.
                                string mergeSchemaName = "dbo";
                                var simpleTableName = string.Empty;
                                if (tableName.Contains("."))
                                {
                                    string[] names = tableName.Split('.');
                                    mergeSchemaName = names[0];
                                    simpleTableName = names[1];
                                }
                                else
                                {
                                    simpleTableName = tableName;
                                }

                                // Both lists come from the target table's metadata, so every
                                // target column must also exist in the temporary table for the
                                // MERGE to compile.
                                List<string> columnNames = GetColumnNames(connection, mergeSchemaName, simpleTableName);
                                List<string> primaryKeyColumnNames = GetPrimaryKeyColumnNames(connection, mergeSchemaName, simpleTableName);

                                // Build the different parts of the MERGE query regarding to source (columns, PK and all).
                                var columns = new StringBuilder();
                                var columnsWithSource = new StringBuilder();
                                var columnsToUpdate = new StringBuilder();
                                BuildRequestParts(columnNames, primaryKeyColumnNames, columns, columnsWithSource, columnsToUpdate);

                                var juncture = new StringBuilder();
                                BuildJuncture(primaryKeyColumnNames, juncture);

                                var mergeRequest = new StringBuilder();
                                BuildMergeRequest(tableName, temporaryTableName, columns, columnsWithSource, columnsToUpdate, juncture, mergeRequest, deleteWhenNotMachedBySource, additionalClauseAfterWhenNotMatchedBySource);

                                using (var mergeQuery = connection.CreateSqlCommand(mergeRequest.ToString()))
                                {
                                    mergeQuery.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                // Without a key there is no way to match rows, so existing rows
                                // are deleted and the temporary table is copied in whole.
                                ReplaceTableByTemporaryTable(connection, tableName, temporaryTableName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assembles one MERGE statement. For IW.Client with key Id and column Name, copied through
        /// #tIW_Client_3, the result is: MERGE INTO [IW].[Client] AS Target USING (SELECT
        /// [Id],[Name] FROM [#tIW_Client_3]) AS Source ([Id],[Name]) ON (Source.[Id] = Target.[Id])
        /// WHEN MATCHED THEN UPDATE SET Target.[Name] = Source.[Name] WHEN NOT MATCHED BY TARGET
        /// THEN INSERT ([Id],[Name]) VALUES (Source.[Id],Source.[Name]) ;
        /// </summary>
        private static void BuildMergeRequest(string tableName, string temporaryTableName, StringBuilder fieldList, StringBuilder fieldListWithSource, StringBuilder fieldsToUpdate, StringBuilder juncture, StringBuilder mergeRequest, bool deleteWhenNotMachedBySource = false, string additionalClauseAfterWhenNotMatchedBySource = null)
        {
            mergeRequest.Append(string.Format(CultureInfo.InvariantCulture, "MERGE INTO {0} AS Target ", QuoteTableName(tableName)));
            mergeRequest.Append(string.Format(CultureInfo.InvariantCulture, "USING (SELECT {0} FROM {1}) ", fieldList, QuoteTableName(temporaryTableName)));
            mergeRequest.Append(string.Format(CultureInfo.InvariantCulture, "AS Source ({0}) ", fieldList));
            mergeRequest.Append(string.Format(CultureInfo.InvariantCulture, "ON ({0}) ", juncture));
            // When every column belongs to the key there is nothing to update, and UPDATE SET
            // cannot be empty, so the WHEN MATCHED branch is left out.
            if (fieldsToUpdate.Length > 0)
            {
                mergeRequest.Append("WHEN MATCHED ");
                mergeRequest.Append(string.Format(CultureInfo.InvariantCulture, "THEN UPDATE SET {0} ", fieldsToUpdate));
            }

            mergeRequest.Append("WHEN NOT MATCHED BY TARGET ");
            mergeRequest.Append(string.Format(CultureInfo.InvariantCulture, "THEN INSERT ({0}) ", fieldList));
            mergeRequest.Append(string.Format(CultureInfo.InvariantCulture, "VALUES ({0}) ", fieldListWithSource));

            if (deleteWhenNotMachedBySource)
            {
                mergeRequest.Append("WHEN NOT MATCHED BY SOURCE ");
                // The extra clause is inserted as raw SQL. For example, "Set_To_Delete = 1" yields
                // "WHEN NOT MATCHED BY SOURCE AND Set_To_Delete = 1 THEN DELETE", so only
                // unmatched target rows meeting it are deleted.
                if (!string.IsNullOrWhiteSpace(additionalClauseAfterWhenNotMatchedBySource))
                {
                    mergeRequest.Append(string.Format(CultureInfo.InvariantCulture, "AND {0} ", additionalClauseAfterWhenNotMatchedBySource));
                }

                mergeRequest.Append("THEN DELETE");
            }

            // SQL Server requires a MERGE statement to end with a semicolon.
            mergeRequest.Append(";");
        }

        /// <summary>
        /// Builds the ON condition by equating each key column in Source and Target, joined with
        /// AND. For keys (A, B) it gives "Source.[A] = Target.[A] AND Source.[B] = Target.[B]". An
        /// empty key list leaves the builder empty.
        /// </summary>
        private static void BuildJuncture(List<string> pkColumnNames, StringBuilder juncture)
        {
            var firstRun = true;

            foreach (string primaryKeyColumnName in pkColumnNames)
            {
                string tablePkColumnName = new StringBuilder().Append('[').Append(primaryKeyColumnName).Append(']').ToString();

                // The separator is skipped only for the first name written into an empty builder.
                // If the builder already holds text, AND is added before the first name as well.
                if (!firstRun || juncture.Length > 0)
                {
                    firstRun = false;
                    juncture.Append(" AND ");
                }

                juncture.Append("Source.");
                juncture.Append(tablePkColumnName);
                juncture.Append(" = Target.");
                juncture.Append(tablePkColumnName);
            }
        }

        /// <summary>
        /// Fills three lists in a single pass over the target columns: the bracketed column list,
        /// the same list prefixed with "Source.", and the "Target.[c] = Source.[c]" assignments.
        /// Key columns are left out of the assignments, so MERGE never rewrites the columns it
        /// matches on.
        /// </summary>
        private static void BuildRequestParts(List<string> columnNames, List<string> primaryKeyColumnNames, StringBuilder fieldList, StringBuilder fieldListWithSource, StringBuilder fieldsToUpdate)
        {
            var firstRunField = true;
            var firstRunFieldToUpdate = true;

            foreach (string columnName in columnNames)
            {
                bool isPrimaryKeyColumn = primaryKeyColumnNames.Contains(columnName);
                string tableColumnName = new StringBuilder().Append('[').Append(columnName).Append(']').ToString();

                if (!firstRunField || fieldList.Length > 0)
                {
                    firstRunField = false;
                    fieldList.Append(",");
                    fieldListWithSource.Append(",");
                }

                fieldList.Append(tableColumnName);
                fieldListWithSource.Append("Source.");
                fieldListWithSource.Append(tableColumnName);

                if (!isPrimaryKeyColumn)
                {
                    if (!firstRunFieldToUpdate || fieldsToUpdate.Length > 0)
                    {
                        firstRunFieldToUpdate = false;
                        fieldsToUpdate.Append(",");
                    }

                    fieldsToUpdate.Append("Target.");
                    fieldsToUpdate.Append(tableColumnName);
                    fieldsToUpdate.Append(" = Source.");
                    fieldsToUpdate.Append(tableColumnName);
                }
            }
        }

        /// <summary>
        /// Regular tables match on schema, table and the IsPrimaryKey property of the constraint.
        /// For names starting with '#', the query looks up tempdb and resolves the stored name
        /// through OBJECT_ID, because temporary tables carry an internal suffix in tempdb. That
        /// branch ignores the schema and the constraint type.
        /// </summary>
        private static List<string> GetPrimaryKeyColumnNames(ConnectBase connection, string schemaName, string simpleTableName)
        {
            var primaryKeyColumnNames = new List<string>();
            var pkQueryString = string.Empty;
            if (simpleTableName.StartsWith("#", StringComparison.OrdinalIgnoreCase))
            {
                pkQueryString =
                    @"SELECT COLUMN_NAME
                        FROM tempdb.INFORMATION_SCHEMA.KEY_COLUMN_USAGE 
                        WHERE (TABLE_NAME = OBJECT_NAME(
                                OBJECT_ID('tempdb..' + @tableName),
                                (SELECT database_id FROM sys.databases WHERE name = 'tempdb')))";
            }
            else
            {
                pkQueryString =
                    @"SELECT COLUMN_NAME 
                        FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE 
                        WHERE OBJECTPROPERTY(OBJECT_ID(CONSTRAINT_SCHEMA + '.' + 
                            QUOTENAME(CONSTRAINT_NAME)), 'IsPrimaryKey') = 1 AND TABLE_SCHEMA = @schemaName AND TABLE_NAME = @tableName";
            }

            using (var command = connection.CreateSqlCommand(pkQueryString))
            {
                // Both parameters are always supplied. The tempdb query uses only @tableName, and
                // the extra parameter is simply unused.
                command.Parameters.AddWithValue("@schemaName", schemaName);
                command.Parameters.AddWithValue("@tableName", simpleTableName);
                using (IDataReader pkReader = command.ExecuteReader())
                {
                    while (pkReader.Read())
                    {
                        primaryKeyColumnNames.Add((string)pkReader[0]);
                    }
                }
            }

            return primaryKeyColumnNames;
        }

        /// <summary>
        /// Same lookup scheme as GetPrimaryKeyColumnNames, but over all columns. The result drives
        /// the column list in StreamToDataBase's MERGE.
        /// </summary>
        private static List<string> GetColumnNames(ConnectBase connection, string schemaName, string simpleTableName)
        {
            var allColumnNames = new List<string>();
            var columnsQueryString = string.Empty;
            if (simpleTableName.StartsWith("#", StringComparison.OrdinalIgnoreCase))
            {
                columnsQueryString =
               @"SELECT COLUMN_NAME 
                        FROM tempdb.INFORMATION_SCHEMA.COLUMNS 
                        WHERE TABLE_NAME = OBJECT_NAME(
                            OBJECT_ID('tempdb..' + @tableName),
                            (SELECT database_id FROM sys.databases WHERE name = 'tempdb'))";
            }
            else
            {
                columnsQueryString =
                    @"SELECT COLUMN_NAME 
                        FROM INFORMATION_SCHEMA.COLUMNS 
                        WHERE TABLE_SCHEMA = @schemaName AND TABLE_NAME = @tableName";
            }

            using (var command = connection.CreateSqlCommand(columnsQueryString))
            {
                command.Parameters.AddWithValue("@schemaName", schemaName);
                command.Parameters.AddWithValue("@tableName", simpleTableName);
                using (IDataReader pkReader = command.ExecuteReader())
                {
                    while (pkReader.Read())
                    {
                        allColumnNames.Add((string)pkReader[0]);
                    }
                }
            }

            return allColumnNames;
        }

        /// <summary>
        /// For regular tables only PRIMARY KEY constraints count, so a table with just a foreign or
        /// unique key is not sent down the MERGE path.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        private static bool HasPrimaryKey(ConnectBase connection, string tableName)
        {
            bool hasPrimaryKey = false;
            //Default value cause of declare option
            string schemaName = "dbo";

            // Splits "schema.table" the same way StreamToDataBase does, so both methods inspect
            // the same table.
            if (tableName.Contains("."))
            {
                // Get the name of shemaName and TableName
                string[] names = tableName.Split('.');
                schemaName = names[0];
                tableName = names[1];
            }

            // For temporary names, any key constraint in tempdb whose table name contains this
            // name counts, because of the LIKE pattern, so related names can match too.
            if (tableName.StartsWith("#", StringComparison.OrdinalIgnoreCase))
            {
                using (var command = connection.CreateSqlCommand(
                           "SELECT column_name FROM tempdb.information_schema.key_column_usage WHERE TABLE_SCHEMA = @schemaName AND TABLE_NAME LIKE '%' + @tableName + '%'"))
                {
                    command.Parameters.AddWithValue("@schemaName", schemaName);
                    command.Parameters.AddWithValue("@tableName", tableName);
                    using (IDataReader pkReader = command.ExecuteReader())
                    {
                        // The result is true as soon as one key column row comes back. No rows,
                        // including an unknown table, gives false.
                        hasPrimaryKey = pkReader.Read();
                    }
                }
            }
            else
            {
                using (var command = connection.CreateSqlCommand(
                           "SELECT column_name FROM information_schema.key_column_usage WHERE OBJECTPROPERTY(OBJECT_ID(CONSTRAINT_SCHEMA + '.' + QUOTENAME(CONSTRAINT_NAME)), 'IsPrimaryKey') = 1 AND TABLE_SCHEMA = @schemaName AND TABLE_NAME = @tableName"))
                {
                    command.Parameters.AddWithValue("@schemaName", schemaName);
                    command.Parameters.AddWithValue("@tableName", tableName);
                    using (IDataReader pkReader = command.ExecuteReader())
                    {
                        hasPrimaryKey = pkReader.Read();
                    }
                }
            }

            return hasPrimaryKey;
        }

        private static void ReplaceTableByTemporaryTable(ConnectBase connection, string tableName, string temporaryTableName)
        {
            // Issues two separate statements: delete every row, then INSERT … SELECT * with no
            // column list. This relies on the temporary table having the target's columns in the
            // same order.
            connection.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0}", QuoteTableName(tableName))).ExecuteNonQuery();
            connection.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, "INSERT INTO {0} SELECT * FROM {1}", QuoteTableName(tableName), QuoteTableName(temporaryTableName))).ExecuteNonQuery();
        }

        /// <summary>
        /// DataBase to File
        /// </summary>
        public static void DataBaseToFile(string destinationDirectory, string XMLFileList, bool createTargetDirectory)
        {
            // Passes a null connection string, leaving its handling to Connect.Create.
            DataBaseToFile(destinationDirectory, XMLFileList, createTargetDirectory, null);
        }

        /// <summary>
        /// DataBase to File
        /// </summary>
        public static void DataBaseToFile(string destinationDirectory, string XMLFileList, bool createTargetDirectory, string connectionString)
        {
            // A missing directory with createTargetDirectory false returns before any work and
            // adds nothing, so callers see an empty Errors list.
            Errors.Clear();
            try
            {
                // Si le répertoire cible n'existe pas
                if (!Directory.Exists(destinationDirectory))
                {
                    // Et que l'on a demandé de créer les répertoires manquants
                    if (createTargetDirectory)
                    {
                        // Création du répertoire cible
                        Directory.CreateDirectory(destinationDirectory);
                    }
                    else
                    {
                        return;
                    }
                }
                try
                {
                    string file;
                    using (Connect instance = Connect.Create(connectionString))
                    {
                        // Ouverture de la connexion
                        instance.Open();
                        // Ouverture du fichier XML des noms des tables à exporter
                        using (var stream = File.Open(XMLFileList, FileMode.Open, FileAccess.Read))
                        using (var fileListReader = new StreamReader(stream))
                        {
                            // Pour tous les noms de table
                            while ((file = fileListReader.ReadLine()) != null)
                            {
                                // Création d'une requête permettant de récupérer tous le contenu de la table
                                using (var personnelActionsSqlCommand = instance.CreateSqlCommand(string.Empty))
                                {
                                    personnelActionsSqlCommand.CommandText = "SELECT * FROM " + QuoteTableName(file);
                                    personnelActionsSqlCommand.CommandType = CommandType.Text;

                                    // Récupération du résultat de la requête
                                    using (var returnValue = personnelActionsSqlCommand.ExecuteReader())
                                    {
                                        // Empty tables produce no file at all, so importing the
                                        // same list later logs them as not found.
                                        if (returnValue.HasRows)
                                        {
                                            // Création du fichier XML correspondant
                                            using (var fileStream = File.Open(destinationDirectory + "\\" + file + ".xml", FileMode.Create, FileAccess.Write))
                                            {
                                                if (WriterType != null)
                                                {
                                                    // The writer wraps the open file stream, and
                                                    // DataCopy receives the table name along with the
                                                    // writer and reader. The writer is closed before the
                                                    // using block disposes the stream.
                                                    var dataWriter = Activator.CreateInstance(WriterType, new object[] { fileStream }) as IDataWriter;

                                                    // Ajout dans le fichier XML de tous les éléments de la table
                                                    new DataCopy { Writer = dataWriter, Reader = returnValue }.Execute(file);

                                                    // Fermeture du fichier XML
                                                    dataWriter.Close();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            Console.WriteLine(FrameworkResources.Instance.GetString("GetTablesSucces"));
                        }
                        Console.WriteLine(FrameworkResources.Instance.GetString("ExportSucces"));
                    }
                }
                catch (Exception ex)
                {
                    // Ajout de l'exception à la liste des erreurs
                    Errors.Add(ex.Source);
                    Errors.Add(ex.Message);
                    Errors.Add("-----");
                }
            }
            catch (Exception ex)
            {
                // Ajout de l'exception à la liste des erreurs
                Errors.Add(ex.Source);
                Errors.Add(ex.Message);
                Errors.Add("-----");
            }
        }

        /// <summary>
        /// To execute the .isasql file
        /// </summary>
        public static void ExecuteBellatroSqlFile(string baseName, string bellatroSqlFile)
        {
            // Passes a null data source through to the SqlHelper constructor.
            ExecuteBellatroSqlFile(baseName, bellatroSqlFile, null);
        }

        /// <summary>
        /// To execute the .isasql file
        /// </summary>
        public static void ExecuteBellatroSqlFile(string baseName, string bellatroSqlFile, string dataSource)
        {
            Errors.Clear();
            // Built outside the try, so a failure to load the INI file reaches the caller instead
            // of Errors.
            var file = new IniDocument(bellatroSqlFile);
            try
            {
                var helper = new SqlHelper(dataSource);
                IniSection paraSection = file.Sections["Parametres"];
                // The script runs only when a "Parametres" section exists and its Type value is
                // exactly "SQL SERVER" (case-sensitive). Anything else is reported as one message
                // in Errors.
                if (paraSection != null && string.Equals(paraSection.GetValue("Type"), "SQL SERVER", StringComparison.Ordinal))
                {
                    // Section index 0 is skipped, and so is item index 0 within each section.
                    // Every other section's item values are concatenated and run as one script
                    // against baseName.
                    for (int i = 1; i < file.Sections.Count; i++)
                    {
                        IniSection section = file.Sections[i];
                        string requete = "";
                        for (int j = 1; j < section.ItemCount; j++)
                        {
                            string requeteStr = section.GetItem(j).Value;
                            if (requeteStr != null)
                            {
                                // Double quotes become spaces, leading spaces are trimmed, and
                                // items are joined with no separator. For example, "SELECT 1" in
                                // quotes becomes "SELECT 1 ", and the next item follows it
                                // directly.
                                requete += requeteStr.Replace('"', ' ').TrimStart();
                            }
                        }
                        helper.ExecuteScriptStream(new StringReader(requete), baseName);
                    }
                }
                else
                {
                    // Ajout de l'exception à la liste des erreurs
                    Errors.Add(FrameworkResources.Instance.GetString("ErrorParadoxSQLFile"));
                    Errors.Add("-----");
                }
            }
            catch (Exception ex)
            {
                // Ajout de l'exception à la liste des erreurs
                Errors.Add(ex.Source);
                Errors.Add(ex.Message);
                Errors.Add("-----");
            }
        }

        /// <summary>
        /// Create a file with all Tables
        /// </summary>
        public static void CreateTablesFile(List<string> tablesList, string destinationFile)
        {
            // Writes one name per line, overwriting any existing file, which is the format
            // FileToDataBase and DataBaseToFile read back. A null or empty list writes no file and
            // records a message in Errors instead.
            Errors.Clear();
            if (tablesList != null && tablesList.Count > 0)
            {
                try
                {
                    // Ouverture du fichier de destination
                    using (var outputFile = new StreamWriter(destinationFile, false))
                    {
                        foreach (string tableName in tablesList)
                        {
                            // Ecrit la table
                            outputFile.Write(tableName);
                            outputFile.WriteLine();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Ajout de l'exception à la liste des erreurs
                    Errors.Add(ex.Source);
                    Errors.Add(ex.Message);
                    Errors.Add("-----");
                }
            }
            else
            {
                // Ajout le message d'erreur à la liste des erreurs
                Errors.Add(FrameworkResources.Instance.GetString("MustChooseOneTable"));
                Errors.Add("-----");
            }
        }
    }
}
