/*
 * Lists the databases of every configured SQL Server instance and builds a text diagnostic from
 * them. The constructor adds the entity through the manager and then calls CreeDiagnostic.
 * CreeDiagnostic queries master on each instance, turns each row into a BaseSQL, and writes one
 * line per database or one error line per failing instance. The BaseSQL list goes to
 * CurrentEntity.BasesSQL and the text goes to Diagnostic, and each run replaces both as a whole.
 */
namespace Lanlavik.Zenrolin.Support
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Windows.Data;
    using Lanlavik.Zenrolin.Common;
    using Lanlavik.Zenrolin.Support.GestionSQLServer;

    /// <summary>
    /// Module of the SQL Server form: the databases of the SQL Server instances of the setup parameters, with their
    /// state and folders.
    /// </summary>
    public class GestionSQLServerModule : UIItemModule<SQLServerUI, SQLServerUIView>, IDiagnosticModule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GestionSQLServerModule"/> class and reads the databases.
        /// </summary>
        public GestionSQLServerModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            this.Manager.Add();
            // Runs after the manager call because it writes into CurrentEntity.
            this.CreeDiagnostic();
        }

        /// <summary>
        /// Gets or sets the diagnostic.
        /// </summary>
        public string Diagnostic { get; set; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            get { return ApplicationResources.Instance.GetString("Support.GestionSQLServerForm.SqlServer"); }
        }

        /// <summary>
        /// Reads the databases of each instance and writes one diagnostic line for each.
        /// </summary>
        public void CreeDiagnostic()
        {
            var diagnostic = new StringBuilder();
            var bases = new List<BaseSQL>();
            foreach (SqlInstance instance in InfosApplication.SqlServerInstances)
            {
                // A server "SRV" with instance name "SQL1" gives "SRV\SQL1"; a null or empty
                // instance name gives the server name alone.
                string dataSource = string.IsNullOrEmpty(instance.InstanceName) ? instance.ServerName : instance.ServerName + "\\" + instance.InstanceName;
                try
                {
                    using (SqlConnection connection = (SqlConnection)SqlHelper.GetSqlConnectionWithAdminIP(dataSource, "master"))
                    {
                        connection.Open();
                        using (SqlCommand command = connection.CreateCommand())
                        {
                            // The inner join keeps only databases that have a data file with
                            // file_id 1. The left join adds the log file with file_id 2 when there
                            // is one, so column 3 can be NULL.
                            command.CommandText = "SELECT d.name, d.state_desc, mf.physical_name, lf.physical_name FROM sys.databases d"
                                + " INNER JOIN sys.master_files mf ON mf.database_id = d.database_id AND mf.type = 0 AND mf.file_id = 1"
                                + " LEFT JOIN sys.master_files lf ON lf.database_id = d.database_id AND lf.type = 1 AND lf.file_id = 2";
                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // For a data file "D:\Data\Compta.mdf" the physical name is
                                    // "Compta" and DossierBase is "D:\Data"; a missing log file
                                    // leaves DossierLog null.
                                    var baseSql = new BaseSQL
                                    {
                                        Instance = instance,
                                        NomLogiqueBaseSQLOrg = reader.GetString(0),
                                        NomPhysiqueBaseSQLOrg = Path.GetFileNameWithoutExtension(reader.GetString(2)),
                                        EtatBaseSQL = reader.GetString(1),
                                        DossierBase = Path.GetDirectoryName(reader.GetString(2)),
                                        DossierLog = reader.IsDBNull(3) ? null : Path.GetDirectoryName(reader.GetString(3)),
                                    };
                                    baseSql.NomLogiqueBaseSQLMod = baseSql.NomLogiqueBaseSQLOrg;
                                    baseSql.NomPhysiqueBaseSQLMod = baseSql.NomPhysiqueBaseSQLOrg;
                                    bases.Add(baseSql);
                                    // Each line reads like "SRV\SQL1 : Compta (ONLINE)
                                    // D:\Data\Compta.mdf", with the full data file path.
                                    diagnostic.AppendLine(dataSource + " : " + baseSql.NomLogiqueBaseSQLOrg + " (" + baseSql.EtatBaseSQL + ") " + reader.GetString(2));
                                }
                            }
                        }
                    }
                }
                catch (SqlException exception)
                {
                    // Only SqlException is caught, and the loop goes on to the next instance; rows
                    // already read from the failing instance stay in the list and in the
                    // diagnostic. Any other exception leaves the method.
                    diagnostic.AppendLine(dataSource + " : " + exception.Message);
                }
            }

            this.CurrentEntity.BasesSQL = bases;
            this.Diagnostic = diagnostic.ToString();
        }
    }
}
