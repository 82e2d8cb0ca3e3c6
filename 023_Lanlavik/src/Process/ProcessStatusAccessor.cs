/*
 * Keeps the status of long-running processes in a caller-named table, one row per process
 * identifier. CreateProcess inserts the row, UpdateProcess overwrites it, CancelProcess raises
 * LastRequest and GetProcess reads it back; each builds its SQL in a delegate that Run executes on
 * a fresh connection. Run turns a SqlException into an Error violation in the BusinessResult and
 * returns the type's default, so failures surface through br rather than as exceptions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data.Process
{
    /// <summary>
    /// Reads and writes the statuses of long processes in a table of the application database (one row a
    /// process, keyed by its identifier).
    /// </summary>
    public class ProcessStatusAccessor
    {
        /// <summary>
        /// GetProcess reads by ordinal, 0 to 8, in this order; reordering the list breaks those
        /// reads.
        /// </summary>
        private const string Columns = "IdProcess, State, Rate, Label, Details, LastRequest, StepStart, StepCur, StepEnd";
        private readonly string _table;

        /// <summary>
        /// Initializes the accessor on a table ("schema.table").
        /// </summary>
        public ProcessStatusAccessor(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }
            // Each dot-separated part is bracket-quoted with ']' doubled, so dbo.Process becomes
            // [dbo].[Process] and a]b becomes [a]]b]; a dot inside a name cannot be expressed.
            _table = string.Join(".", tableName.Split('.').Select(part => "[" + part.Replace("]", "]]") + "]"));
        }

        /// <summary>
        /// The connection (instance and database) whose table holds the statuses; none: the application's database.
        /// </summary>
        public ContextConnection ContextConnection { get; set; }

        /// <summary>
        /// Asks a process to stop: marks its status as the last request; true when the process has a status.
        /// </summary>
        public virtual bool CancelProcess(Guid idProcess, BusinessResult br)
        {
            return Run(br, BusinessErrorKinds.DatabaseRef.AccessorProcessSaveError, command =>
            {
                command.CommandText = "UPDATE " + _table + " SET LastRequest = 1 WHERE IdProcess = @IdProcess";
                command.Parameters.Add("@IdProcess", SqlDbType.UniqueIdentifier).Value = idProcess;
                // False means either no row or a database error, since Run returns default(bool)
                // on SqlException; br tells the two apart.
                return command.ExecuteNonQuery() > 0;
            });
        }

        /// <summary>
        /// Reads the status of a process (null when it has none or on error, the error going into <paramref name="br"/>).
        /// </summary>
        public virtual ProcessStatus GetProcess(Guid idProcess, BusinessResult br)
        {
            return Run(br, BusinessErrorKinds.DatabaseRef.AccessorProcessLoadError, command =>
            {
                command.CommandText = "SELECT " + Columns + " FROM " + _table + " WHERE IdProcess = @IdProcess";
                command.Parameters.Add("@IdProcess", SqlDbType.UniqueIdentifier).Value = idProcess;
                using (var reader = command.ExecuteReader())
                {
                    // A missing row gives null without any violation.
                    if (!reader.Read())
                    {
                        return null;
                    }
                    // State, Rate and LastRequest are read without a DBNull check; CreateProcess
                    // always writes them, and a NULL there would make the typed getter throw,
                    // which Run does not catch since it handles only SqlException.
                    return new ProcessStatus
                    {
                        IdProcess = reader.GetGuid(0),
                        State = (WorkStateProcessus)reader.GetInt32(1),
                        Rate = reader.GetDouble(2),
                        Label = reader.IsDBNull(3) ? null : reader.GetString(3),
                        Details = reader.IsDBNull(4) ? null : reader.GetString(4),
                        LastRequest = reader.GetBoolean(5),
                        StepStart = reader.IsDBNull(6) ? (int?)null : reader.GetInt32(6),
                        StepCur = reader.IsDBNull(7) ? (int?)null : reader.GetInt32(7),
                        StepEnd = reader.IsDBNull(8) ? (int?)null : reader.GetInt32(8),
                    };
                }
            });
        }

        /// <summary>
        /// Records the status of a process.
        /// </summary>
        public virtual void UpdateProcess(ProcessStatus processStatus, BusinessResult br)
        {
            if (processStatus == null)
            {
                throw new ArgumentNullException("processStatus");
            }
            Run(br, BusinessErrorKinds.DatabaseRef.AccessorProcessSaveError, command =>
            {
                // Only an existing row is changed: if CreateProcess has not run, no row matches
                // and nothing is written, with no violation. LastRequest is written from the
                // object too, replacing any cancellation set since the object was read.
                command.CommandText = "UPDATE " + _table + " SET State = @State, Rate = @Rate, Label = @Label, Details = @Details, LastRequest = @LastRequest, "
                    + "StepStart = @StepStart, StepCur = @StepCur, StepEnd = @StepEnd WHERE IdProcess = @IdProcess";
                command.Parameters.Add("@IdProcess", SqlDbType.UniqueIdentifier).Value = processStatus.IdProcess;
                command.Parameters.Add("@State", SqlDbType.Int).Value = (int)processStatus.State;
                command.Parameters.Add("@Rate", SqlDbType.Float).Value = processStatus.Rate;
                command.Parameters.Add("@Label", SqlDbType.NVarChar, -1).Value = (object)processStatus.Label ?? DBNull.Value;
                command.Parameters.Add("@Details", SqlDbType.NVarChar, -1).Value = (object)processStatus.Details ?? DBNull.Value;
                command.Parameters.Add("@LastRequest", SqlDbType.Bit).Value = processStatus.LastRequest;
                command.Parameters.Add("@StepStart", SqlDbType.Int).Value = (object)processStatus.StepStart ?? DBNull.Value;
                command.Parameters.Add("@StepCur", SqlDbType.Int).Value = (object)processStatus.StepCur ?? DBNull.Value;
                command.Parameters.Add("@StepEnd", SqlDbType.Int).Value = (object)processStatus.StepEnd ?? DBNull.Value;
                // The row count goes back through Run and is discarded by UpdateProcess.
                return command.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// Creates the status of a new process (not started, nothing done).
        /// </summary>
        public virtual void CreateProcess(Guid idProcess, BusinessResult br)
        {
            Run(br, BusinessErrorKinds.DatabaseRef.AccessorProcessCreateError, command =>
            {
                // Rate and LastRequest start at 0 and State at NotStarted; Label, Details and the
                // step columns get the table's default, NULL unless it defines one.
                command.CommandText = "INSERT INTO " + _table + " (IdProcess, State, Rate, LastRequest) VALUES (@IdProcess, @State, 0, 0)";
                command.Parameters.Add("@IdProcess", SqlDbType.UniqueIdentifier).Value = idProcess;
                command.Parameters.Add("@State", SqlDbType.Int).Value = (int)WorkStateProcessus.NotStarted;
                return command.ExecuteNonQuery();
            });
        }

        private T Run<T>(BusinessResult br, int errorKind, Func<System.Data.Common.DbCommand, T> execute)
        {
            try
            {
                // Without ContextConnection the default ConnectBase connection is used; otherwise
                // the connection string comes from ContextConnection.GetConnection. Each call gets
                // and disposes its own connection.
                using (var connection = ContextConnection == null ? new ConnectBase() : new ConnectBase(ContextConnection.GetConnection(ContextConnection).ConnectionString, null))
                using (var command = connection.CreateCommand())
                {
                    return execute(command);
                }
            }
            catch (SqlException exception)
            {
                // The default returned is null for GetProcess, false for CancelProcess and 0 for
                // the discarded counts of the other calls.
                br.Violations.Add(errorKind, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.ProcessStatusError", exception.Message);
                return default(T);
            }
        }
    }
}
