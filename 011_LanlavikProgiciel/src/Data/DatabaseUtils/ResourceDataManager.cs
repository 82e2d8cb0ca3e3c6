/*
 * Moves localized resource strings between resource files and SQL Server tables, in both
 * directions. ExportToDataBase bulk-copies the strings given by ResourceDataReader into a session
 * temp table and reads them back. It merges them into in-memory copies of IW.Resource,
 * IW.ResourceString and per-module tables, then pushes the changes through data adapters.
 * ImportFromDataBase reads the strings of one language and country and writes one resx file per
 * folder, target and module through cached resource writers. Both public paths first clear the
 * shared static caches and the Errors list, and they report failures by appending to Errors
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Resources;
using Lanlavik.Data;
using Lanlavik.Data.DatabaseUtils;

namespace Lanlavik.Progiciel.Data.DatabaseUtils
{
    /// <summary>Classe outil utilisé pour exporter les données de ressources
    /// depuis une DLL ou un ficher resx vers la base de données.</summary>
    public static class ResourceDataManager
    {
        /// <summary>Liste des erreurs survenues lors d'exports ou d'imports des
        /// ressources.</summary>
        public static List<string> Errors = new List<string>();

        /// <summary>
        /// Schema name that the export pairs with the Country, Language, Currency and
        /// CurrencySymbol entries it hands to the resource reader.
        /// </summary>
        private const string IWDomaine = "IW";
        /// <summary>
        /// Writer type set through ResourceWriterType; null makes the getter fall back to
        /// System.Resources.ResourceWriter.
        /// </summary>
        private static Type _resourceWriterType;

        /// <summary>
        /// Open writers used by the import, keyed by folder plus '/' plus module name, so every
        /// string of one module and folder goes into a single file; ImportFromDataBase closes them
        /// all at its end.
        /// </summary>
        private static Hashtable _resourceWriterList = new Hashtable();

        /// <summary>
        /// Module names already checked against sys.objects and found not to be user tables, so
        /// TableModuleExists answers without querying again.
        /// </summary>
        private static ArrayList _moduleExcludedList = new ArrayList();
        /// <summary>
        /// Module names already found to be user tables; with the excluded list, this limits each
        /// module to one existence query per export.
        /// </summary>
        private static ArrayList _moduleAutorizedList = new ArrayList();
        /// <summary>
        /// Data adapters per module table, keyed by module name; the export walks this table to
        /// push the rows added to each module.
        /// </summary>
        private static Hashtable _moduleList = new Hashtable();
        /// <summary>
        /// Filled DataSets per module table, keyed by module name and paired with the adapter
        /// stored under the same key in the module adapter cache.
        /// </summary>
        private static Hashtable _moduleDataSetList = new Hashtable();


        /// <summary>
        /// Passes no connection string, so the full overload uses the default admin connection.
        /// </summary>
        public static void ExportToDataBase(string resDll, string language, string country, string schema, bool loadTables)
        {
            ExportToDataBase(resDll, language, country, schema, loadTables, null);
        }

        /// <summary>
        /// An empty Errors list after the call means no exception was caught. loadTables extends
        /// module-table updates to modules whose names do not start with 'IW.'.
        /// </summary>
        public static void ExportToDataBase(string resDll, string language, string country, string schema, bool loadTables, string connectionString)
        {
            // Errors holds only the failures of the latest export or import, because both entry
            // points clear it first.
            Errors.Clear();
            try
            {
                #pragma warning disable CA2100
                // The caches live in static fields, so they are reset here. Otherwise adapters,
                // DataSets and existence answers from a previous call, possibly made against
                // another database, would be reused.
                _resourceWriterList.Clear();
                _moduleExcludedList.Clear();
                _moduleAutorizedList.Clear();
                _moduleList.Clear();
                _moduleDataSetList.Clear();

                Connect connect = null;
                try
                {
                    if (!string.IsNullOrEmpty(connectionString))
                    {
                        // A given connection string supplies only the server and the database; see
                        // BuildAdminConnection.
                        connect = BuildAdminConnection(connectionString);
                    }
                    else
                    {
                        connect = new Connect(ConnectionType.Admin);
                    }

                    // The connection stays open for the whole export. The #tResources temp table
                    // exists only in this session, so the bulk copy and the later SELECT must run
                    // on this same connection.
                    connect.Open();

                    //création de la table temporaire en base de données
                    connect.CreateSqlCommand("CREATE TABLE #tResources(ModuleName nvarchar(200), ResourceName nvarchar(200), ResourceId varchar(100), LanguageId varchar(2), CountryId varchar(2), Text nvarchar(max), Target varchar(20))").ExecuteNonQuery();

                    //chargement des ressources dans la table temporaire via un objet de bulk
                    ResourceDataReader dr = new ResourceDataReader(resDll, country, language);
                    // The bulk mappings below read the reader's ordinals as ResourceId 0,
                    // LanguageId 1, CountryId 2, Text 3, ModuleName 4, ResourceName 5 and Target
                    // 6.
                    dr.Schema = schema;
                    dr.Schemas.Add("Country", IWDomaine);
                    dr.Schemas.Add("Language", IWDomaine);
                    dr.Schemas.Add("Currency", IWDomaine);
                    dr.Schemas.Add("CurrencySymbol", IWDomaine);

                    // The cast requires the Connect wrapper to hold a SqlConnection, which is what
                    // SqlBulkCopy works with.
                    using (SqlBulkCopy bulk = new SqlBulkCopy((SqlConnection)connect.CurrentConnection))
                    {
                        bulk.DestinationTableName = "#tResources";
                        // Maps reader ordinals to temp-table columns by name, because the reader's
                        // column order differs from the table's: for example, ordinal 4 goes to
                        // ModuleName and ordinal 0 to ResourceId.
                        bulk.ColumnMappings.Add(4, "ModuleName");
                        bulk.ColumnMappings.Add(5, "ResourceName");
                        bulk.ColumnMappings.Add(0, "ResourceId");
                        bulk.ColumnMappings.Add(1, "LanguageId");
                        bulk.ColumnMappings.Add(2, "CountryId");
                        bulk.ColumnMappings.Add(3, "Text");
                        bulk.ColumnMappings.Add(6, "Target");
                        // Any exception from the bulk copy through the final updates is recorded
                        // in Errors here, and the finally block still closes the reader.
                        try
                        {
                            //data bulk de chargement de la table temporaire
                            bulk.WriteToServer(dr);

                            //chargement de la table temporaire locale
                            SqlDataAdapter daTemp = new SqlDataAdapter { TableMappings = { { "Table", "tResources" } } };
                            // Reads the bulk-loaded rows back into the tResources table so they
                            // can be merged row by row in memory.
                            SqlCommand loadTempResourcesCmd = (SqlCommand)connect.CreateSqlCommand("SELECT * FROM #tResources");
                            daTemp.SelectCommand = loadTempResourcesCmd;

                            DataSet dsTemp = new DataSet("tResources");
                            daTemp.Fill(dsTemp);

                            //Commande chargeant les ressources e base de données
                            SqlDataAdapter da = new SqlDataAdapter();
                            // The mapping names the filled table IW.Resource, so the later lookups
                            // by that name find it.
                            da.TableMappings.Add("Table", "IW.Resource");

                            SqlCommand loadResourcesCmd = (SqlCommand)connect.CreateSqlCommand("SELECT Id FROM IW.Resource");
                            da.SelectCommand = loadResourcesCmd;

                            // Only an insert command is wired: the merge adds Resource rows but
                            // never changes or deletes them.
                            SqlCommand createResourcesCmd = (SqlCommand)connect.CreateSqlCommand("INSERT INTO IW.Resource (Id) Values (@ResourceId)");
                            createResourcesCmd.Parameters.Add("@ResourceId", SqlDbType.VarChar, 100, "Id");
                            da.InsertCommand = createResourcesCmd;

                            DataSet ds = new DataSet("IW.Resource");
                            da.Fill(ds);
                            // The primary key on Id is needed by Rows.Contains below, which throws
                            // on a table without a primary key.
                            ds.Tables["IW.Resource"].PrimaryKey = new[] { ds.Tables["IW.Resource"].Columns["Id"] };

                            //Chargement des chaines de ressources e base de données
                            SqlDataAdapter dr2 = new SqlDataAdapter();
                            dr2.TableMappings.Add("Table", "IW.ResourceString");

                            // Loads the stored strings of every language and country, so Find can
                            // match any key the export produces.
                            SqlCommand loadResourceStringsCmd = (SqlCommand)connect.CreateSqlCommand("SELECT ResourceId, LanguageId, CountryId, Text, Target FROM IW.ResourceString");
                            dr2.SelectCommand = loadResourceStringsCmd;

                            SqlCommand createResourceStringsCmd = (SqlCommand)connect.CreateSqlCommand("INSERT INTO IW.ResourceString (ResourceId, LanguageId, CountryId, Text, Target) VALUES (@ResourceId, @LanguageId, @CountryId, @Text, @Target)");
                            createResourceStringsCmd.Parameters.Add("@ResourceId", SqlDbType.VarChar, 100, "ResourceId");
                            createResourceStringsCmd.Parameters.Add("@LanguageId", SqlDbType.VarChar, 2, "LanguageId");
                            createResourceStringsCmd.Parameters.Add("@CountryId", SqlDbType.VarChar, 2, "CountryId");
                            createResourceStringsCmd.Parameters.Add("@Text", SqlDbType.NVarChar, 1000, "Text");
                            createResourceStringsCmd.Parameters.Add("@Target", SqlDbType.VarChar, 20, "Target");
                            dr2.InsertCommand = createResourceStringsCmd;

                            // Updates only Text. The four key columns are bound to their original
                            // row versions, so the WHERE clause targets the row as it was loaded.
                            SqlCommand updateResourceStringsCmd = (SqlCommand)connect.CreateSqlCommand("UPDATE IW.ResourceString SET Text=@Text WHERE ResourceId=@OldResourceId AND LanguageId=@OldLanguageId AND CountryId=@OldCountryId AND Target=@OldTarget");
                            updateResourceStringsCmd.Parameters.Add("@OldResourceId", SqlDbType.VarChar, 100, "ResourceId").SourceVersion = DataRowVersion.Original;
                            updateResourceStringsCmd.Parameters.Add("@OldLanguageId", SqlDbType.VarChar, 2, "LanguageId").SourceVersion = DataRowVersion.Original;
                            updateResourceStringsCmd.Parameters.Add("@OldCountryId", SqlDbType.VarChar, 2, "CountryId").SourceVersion = DataRowVersion.Original;
                            updateResourceStringsCmd.Parameters.Add("@OldTarget", SqlDbType.VarChar, 20, "Target").SourceVersion = DataRowVersion.Original;
                            updateResourceStringsCmd.Parameters.Add("@Text", SqlDbType.NVarChar, 1000, "Text");
                            dr2.UpdateCommand = updateResourceStringsCmd;

                            DataSet ds2 = new DataSet("IW.ResourceString");
                            dr2.Fill(ds2);
                            // Composite key in the order ResourceId, LanguageId, CountryId,
                            // Target; the Find call below passes its values in this same order.
                            ds2.Tables["IW.ResourceString"].PrimaryKey = new[] { ds2.Tables["IW.ResourceString"].Columns["ResourceId"],
                                                                                 ds2.Tables["IW.ResourceString"].Columns["LanguageId"],
                                                                                 ds2.Tables["IW.ResourceString"].Columns["CountryId"],
                                                                                 ds2.Tables["IW.ResourceString"].Columns["Target"] };

                            // For each exported string: make sure its Resource id exists,
                            // optionally register it in its module table, then insert or update
                            // the resource string.
                            foreach (DataRow drTemp in dsTemp.Tables["tResources"].Rows)
                            {
                                string moduleName = drTemp["ModuleName"].ToString();
                                // A row added in an earlier iteration is found here too, so a
                                // ResourceId repeated across languages or targets is inserted only
                                // once.
                                if (!ds.Tables["IW.Resource"].Rows.Contains(drTemp["ResourceId"]))
                                {
                                    ds.Tables["IW.Resource"].Rows.Add(drTemp["ResourceId"]);
                                }
                                // Module tables are touched for every module when loadTables is
                                // true; otherwise only for modules whose name starts with 'IW.'.
                                if (loadTables || moduleName.StartsWith("IW."))
                                {
                                    // TableModuleExists runs first, so ModuleDataSet never issues
                                    // a SELECT on a name that is not a user table. The module
                                    // table's primary key is its first column, so Contains looks
                                    // up ResourceName.
                                    if (TableModuleExists(moduleName, connect) && !ModuleDataSet(moduleName, connect).Tables["Module"].Rows.Contains(drTemp["ResourceName"]))
                                    {
                                        // The values go into the first two columns by position,
                                        // which are the same columns the insert command was built
                                        // from in ModuleDataSet.
                                        ModuleDataSet(moduleName, connect).Tables["Module"].Rows.Add(drTemp["ResourceName"], drTemp["ResourceId"]);
                                    }
                                }

                                // Looks up the stored string with the same ResourceId, LanguageId,
                                // CountryId and Target; null means the combination is new.
                                DataRow interRes = ds2.Tables["IW.ResourceString"].Rows.Find(new[] { drTemp["ResourceId"], drTemp["LanguageId"], drTemp["CountryId"], drTemp["Target"] });
                                if (interRes == null)
                                {
                                    ds2.Tables["IW.ResourceString"].Rows.Add(drTemp["ResourceId"], drTemp["LanguageId"], drTemp["CountryId"], drTemp["Text"], drTemp["Target"]);
                                }
                                else
                                {
                                    // Texts are compared by their string forms. Assigning only
                                    // when they differ leaves identical rows unmodified, so Update
                                    // sends no UPDATE for them.
                                    if (!interRes["Text"].ToString().Equals(drTemp["Text"].ToString()))
                                    {
                                        interRes["Text"] = drTemp["Text"];
                                    }
                                }
                            }

                            // Resource ids are written first, then module rows, then strings. Each
                            // Id carried by a module row or a string is therefore already in
                            // IW.Resource when that row is written.
                            da.Update(ds);
                            // Each module adapter updates the DataSet cached under the same module
                            // name.
                            foreach (DictionaryEntry drModule in _moduleList)
                            {
                                ((SqlDataAdapter)drModule.Value).Update((DataSet)_moduleDataSetList[drModule.Key]);
                            }

                            dr2.Update(ds2);
                        }
                        catch (Exception e)
                        {
                            // The exception is recorded as its source, its message and a separator
                            // line, and it is not rethrown.
                            Errors.Add(e.Source);
                            Errors.Add(e.Message);
                            Errors.Add("-----");
                        }
                        finally
                        {
                            // Closes the resource reader whether or not the merge succeeded.
                            dr.Close();
                        }
                    }
                }
                finally
                {
                    // connect is null only if creating it threw, and then there is nothing to
                    // dispose.
                    if (connect != null)
                    {
                        connect.Dispose();
                    }
                }
                #pragma warning restore CA2100
            }
            catch (Exception e)
            {
                // Catches failures outside the inner block, such as errors while opening the
                // connection, creating the temp table or creating the reader, and records them in
                // the same three-line form.
                Errors.Add(e.Source);
                Errors.Add(e.Message);
                Errors.Add("-----");
            }
        }

        /// <summary>
        /// Builds the default admin connection but takes only the server and the database from the
        /// given string. Every other setting, credentials included, stays as in the admin
        /// connection, so an input with its own User ID still connects with the admin login.
        /// </summary>
        private static Connect BuildAdminConnection(string connectionString)
        {
            SqlConnectionStringBuilder inputBuilder = new SqlConnectionStringBuilder(connectionString);
            Connect connect = new Connect(ConnectionType.Admin);

            SqlConnectionStringBuilder connectBuilder = new SqlConnectionStringBuilder(connect.CurrentConnection.ConnectionString);
            connectBuilder.InitialCatalog = inputBuilder.InitialCatalog;
            connectBuilder.DataSource = inputBuilder.DataSource;
            // The connection string is replaced before the caller opens the connection.
            connect.CurrentConnection.ConnectionString = connectBuilder.ConnectionString;

            return connect;
        }

        /// <summary>
        /// Importe les ressources contenues dans la base de données et les
        /// sauvegardent dans un fichier resx pour la langue et le pays
        /// spécifié.
        /// </summary>
        /// <param name="directory">Le répertoire dans lequel le fichier resx
        /// sera généré.</param>
        /// <param name="language">La langue des ressources.</param>
        /// <param name="country">Le pays des ressources.</param>
        /// <param name="schema">Le schema des ressources.</param>
        public static void ImportFromDataBase(string directory, string language, string country, string schema)
        {
            // Passes a null connection string to the full overload, which leaves the choice of
            // connection to Connect.Create.
            ImportFromDataBase(directory, language, country, schema, null);
        }

        /// <summary>
        /// Importe les ressources contenues dans la base de données et les
        /// sauvegardent dans un fichier resx pour la langue et le pays
        /// spécifié.
        /// </summary>
        /// <param name="directory">Le répertoire dans lequel le fichier resx
        /// sera généré.</param>
        /// <param name="language">La langue des ressources.</param>
        /// <param name="country">Le pays des ressources.</param>
        /// <param name="schema">Le schema des ressources.</param>
        /// <param name="connectionString">Chaine de connexion utilisé pour la
        /// base de données.</param>
        public static void ImportFromDataBase(string directory, string language, string country, string schema, string connectionString)
        {
            Errors.Clear();
            try
            {
                #pragma warning disable CA2100
                // Resets the same static caches as the export; of these, only the writer cache is
                // used here.
                _resourceWriterList.Clear();
                _moduleExcludedList.Clear();
                _moduleAutorizedList.Clear();
                _moduleList.Clear();
                _moduleDataSetList.Clear();

                using (Connect connect = Connect.Create(connectionString))
                {
                    connect.Open();

                    SqlDataAdapter da = new SqlDataAdapter { TableMappings = { { "Table", "ResourceString" } } };
                    // Only strings of the requested language and country are read; the schema
                    // filter is applied in code below.
                    SqlCommand loadResourceStrings = (SqlCommand)connect.CreateSqlCommand("SELECT * FROM IW.ResourceString WHERE languageId=@Language AND countryId=@Country");
                    da.SelectCommand = loadResourceStrings;
                    loadResourceStrings.Parameters.Add("@Language", SqlDbType.VarChar, 2).Value = language;
                    loadResourceStrings.Parameters.Add("@Country", SqlDbType.VarChar, 2).Value = country;
                    DataSet ds = new DataSet("ResourceString");
                    da.Fill(ds);

                    foreach (DataRow drResourceString in ds.Tables["ResourceString"].Rows)
                    {
                        // ResourceId is a dotted path. The first segment picks the folder and
                        // schema, the second the module (file name), and the last the resource
                        // key. For example, 'IW.Country.Label.FR' gives folder IW, module Country
                        // and key FR, and the middle segment Label is dropped.
                        string[] resourceNames = drResourceString["ResourceId"].ToString().Split('.');
                        string resDirectory = resourceNames[0];
                        // An empty schema exports every first segment. Otherwise the comparison is
                        // ordinal, so it is case-sensitive.
                        if (string.IsNullOrEmpty(schema) || string.Equals(schema, resDirectory, StringComparison.Ordinal))
                        {
                            if (!string.IsNullOrEmpty(directory))
                            {
                                // With directory 'out', the folder 'IW' becomes 'out/IW'.
                                resDirectory = directory + "/" + resDirectory;
                            }

                            string target = drResourceString["Target"].ToString();
                            // A target other than TARGET_VIDE adds a subfolder: target 'Web' turns
                            // 'out/IW' into 'out/IW/Web', and the file becomes
                            // 'out/IW/Web/Country.resx'.
                            if (!string.Equals(target, DatabaseUtilsConst.TARGET_VIDE, StringComparison.Ordinal))
                            {
                                resDirectory = resDirectory + "/" + target;
                            }

                            string moduleName = resourceNames[1];
                            string resourceName = string.Empty;
                            if (resourceNames.Length > 1)
                            {
                                resourceName = resourceNames[resourceNames.Length - 1];
                            }
                            // Writers are created on first use and reused for every later string
                            // of the same folder and module.
                            ResourceWriter(resDirectory, moduleName).AddResource(resourceName, drResourceString["Text"]);
                        }
                    }

                    // Closing each writer generates its file from the resources added to it.
                    foreach (DictionaryEntry drResourceWriter in _resourceWriterList)
                    {
                        ((IResourceWriter)drResourceWriter.Value).Close();
                    }
                }
                #pragma warning restore CA2100
            }
            catch (Exception e)
            {
                Errors.Add(e.Source);
                Errors.Add(e.Message);
                Errors.Add("-----");
            }
        }

        /// <summary>
        /// Représente le type du ResourceWriter utilisé lors de l'exportation
        /// des ressources.
        /// </summary>
        /// <remarks>Utile pour rediriger vers d'autres implémentations.</remarks>
        /// <value>Le type du ResourceWriter. Si cette valeur n'est
        /// pas positionnée par son setter, la valeur retournée sera
        /// <see cref="System.Resources.ResourceWriter">ResourceWriter</see>.
        /// </value>
        public static Type ResourceWriterType
        {
            // Returns the configured writer type, or System.Resources.ResourceWriter when none is
            // set; assigning null restores that default.
            get
            {
                if (_resourceWriterType == null)
                {
                    return typeof(ResourceWriter);
                }
                return _resourceWriterType;
            }
            set
            {
                #pragma warning disable CA1011
                _resourceWriterType = value;
                #pragma warning restore CA1011
            }
        }

        #region Private methods

        /// <summary>
        /// Returns the cached writer for this folder and module, creating the folder and the writer
        /// on first request. The type is built with one string argument, the key plus '.resx', so a
        /// replacement type needs such a constructor. A type that does not implement
        /// IResourceWriter leaves null in the cache.
        /// </summary>
        private static IResourceWriter ResourceWriter(string resxDirectory, string moduleName)
        {
            string key = resxDirectory + "/" + moduleName;
            if (!_resourceWriterList.Contains(key))
            {
                DirectoryInfo dir = new DirectoryInfo(resxDirectory);
                if (!dir.Exists)
                {
                    dir.Create();
                }
                IResourceWriter rs = Activator.CreateInstance(ResourceWriterType, key + ".resx") as IResourceWriter;
                _resourceWriterList.Add(key, rs);
            }
            return (IResourceWriter)_resourceWriterList[key];
        }

        /// <summary>
        /// Vérifie l'existence du module en cours, si il n'a pas encore été
        /// référencé il est inséré dans les listes appropriées
        /// </summary>
        /// <returns>true si le module existe</returns>
        private static bool TableModuleExists(string moduleName, Connect connect)
        {
            // Answers from the two lists when it can, so sys.objects is queried at most once per
            // module name in an export.
            if (_moduleExcludedList.Contains(moduleName))
            {
                return false;
            }
            if (_moduleAutorizedList.Contains(moduleName))
            {
                return true;
            }
            // Matches only user tables (type U); OBJECT_ID resolves schema-qualified names such as
            // 'IW.Country'.
            SqlCommand existsCmd = (SqlCommand)connect.CreateSqlCommand("SELECT 1 FROM sys.objects WHERE type in (N'u') and object_id = OBJECT_ID(@ModuleName)");
            existsCmd.Parameters.Add("@ModuleName", SqlDbType.NVarChar, 776).Value = (object)moduleName ?? DBNull.Value;
            // ExecuteScalar returns null when no row matches, which means no such table exists.
            if (existsCmd.ExecuteScalar() != null)
            {
                _moduleAutorizedList.Add(moduleName);
                return true;
            }
            _moduleExcludedList.Add(moduleName);
            return false;
        }

        /// <summary>
        /// Construit un adaptateur pour le module en cours,
        /// si il n'est pas déjà dans dans la liste des modules
        /// </summary>
        private static SqlDataAdapter ModuleAdapter(string moduleName, Connect connect)
        {
            // The adapter is built once per module. The insert text keeps {0} and {1} placeholders
            // because the column names are known only after ModuleDataSet reads the table.
            if (!_moduleList.Contains(moduleName))
            {
                SqlDataAdapter da = new SqlDataAdapter();
                da.TableMappings.Add("Table", "Module");
                // The module name is placed directly in the SQL text. The export reaches this only
                // after TableModuleExists has found a user table with that name.
                SqlCommand loadResourcesCms = (SqlCommand)connect.CreateSqlCommand("SELECT * FROM " + moduleName);
                da.SelectCommand = loadResourcesCms;
                SqlCommand createResourcesCmd = (SqlCommand)connect.CreateSqlCommand("INSERT INTO " + moduleName + " ({0}, {1}) VALUES (@ResourceName, @ResourceId)");
                createResourcesCmd.Parameters.Add("@ResourceName", SqlDbType.NVarChar, 1000, "ResourceName");
                createResourcesCmd.Parameters.Add("@ResourceId", SqlDbType.VarChar, 100, "ResourceId");
                da.InsertCommand = createResourcesCmd;
                _moduleList.Add(moduleName, da);
            }
            return (SqlDataAdapter)_moduleList[moduleName];
        }

        /// <summary>
        /// Construit un Dataset pour le module en cours si il n'est
        /// pas déjà dans dans la liste des modules
        /// </summary>
        private static DataSet ModuleDataSet(string moduleName, Connect connect)
        {
            // Built once per module. It fills the table through ModuleAdapter, then replaces the
            // insert placeholders and the parameter source columns with the names of the table's
            // first two columns: the first is taken as the resource name and the second as the
            // resource id. For columns (Name, ResId, ...), the command becomes INSERT INTO module
            // (Name, ResId) VALUES (@ResourceName, @ResourceId).
            if (!_moduleDataSetList.Contains(moduleName))
            {
                DataSet ds = new DataSet("Module");
                SqlDataAdapter da = ModuleAdapter(moduleName, connect);
                da.Fill(ds);
                da.InsertCommand.CommandText = string.Format(CultureInfo.InvariantCulture, da.InsertCommand.CommandText, ds.Tables["Module"].Columns[0].ColumnName, ds.Tables["Module"].Columns[1].ColumnName);
                da.InsertCommand.Parameters["@ResourceName"].SourceColumn = ds.Tables["Module"].Columns[0].ColumnName;
                da.InsertCommand.Parameters["@ResourceId"].SourceColumn = ds.Tables["Module"].Columns[1].ColumnName;
                // The first column is the primary key, so each resource name appears at most once
                // in the module DataSet.
                ds.Tables["Module"].PrimaryKey = new[] { ds.Tables["Module"].Columns[0] };
                _moduleDataSetList.Add(moduleName, ds);
            }
            return (DataSet)_moduleDataSetList[moduleName];
        }

        #endregion Private methods
    }
}
