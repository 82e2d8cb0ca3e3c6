using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Files of a database that is not attached (from its data file) or of a backup.
    /// </summary>
    public partial class SqlHelper
    {
        /// <summary>
        /// Lists the files (logical name, path) of the database whose primary data file (mdf) is given.
        /// </summary>
        public IEnumerable<SqlDatabaseFile> GetFilesFromDatabaseFile(string databaseFilePath)
        {
            var files = new List<SqlDatabaseFile>();
            Read(
                "master",
                "DECLARE @sql nvarchar(max) = N'DBCC CHECKPRIMARYFILE (' + " + PathLiteral("@file") + " + N', 3)'; EXEC (@sql);",
                record => files.Add(new SqlDatabaseFile { LogicalName = ((string)record["name"]).Trim(), PhysicalName = ((string)record["filename"]).Trim() }),
                new SqlParameter("@file", databaseFilePath));
            return files;
        }

        /// <summary>
        /// Reads the files (logical name, path) of the backup file given.
        /// </summary>
        public BackupHeaderEntity GetFilesFromBackupFile(string backupFile)
        {
            var header = new BackupHeaderEntity();
            Read(
                "master",
                "RESTORE FILELISTONLY FROM DISK = @file",
                record => header.Files.Add(new SqlDatabaseFile { LogicalName = (string)record["LogicalName"], PhysicalName = (string)record["PhysicalName"] }),
                new SqlParameter("@file", backupFile));
            return header;
        }
    }

    /// <summary>
    /// A file of a database: its logical name and its path on the server.
    /// </summary>
    public class SqlDatabaseFile
    {
        public string LogicalName { get; set; }
        public string PhysicalName { get; set; }
    }

    /// <summary>
    /// What a backup file holds: its database's files.
    /// </summary>
    public class BackupHeaderEntity
    {
        private readonly Collection<SqlDatabaseFile> _files = new Collection<SqlDatabaseFile>();

        public Collection<SqlDatabaseFile> Files
        {
            get { return _files; }
        }
    }
}
