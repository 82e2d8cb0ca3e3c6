// Stand-in for SQL Server's batch execution: a T-SQL batch, parsed by ScriptDom (Microsoft's T-SQL parser), runs on
// PostgreSQL statement by statement. The batch's control flow (DECLARE, SET, IF, WHILE, BEGIN...END, EXEC of a string)
// is carried out here, each condition or value asked of PostgreSQL with the batch's variables as parameters; the other
// statements are translated to PostgreSQL's dialect (TSqlTranslator) and run with the variables they name as
// parameters. The administration statements (CREATE/DROP DATABASE, BACKUP/RESTORE DATABASE) are done with
// PostgreSQL's own means (CREATE/DROP DATABASE, pg_dump/pg_restore), as are the system procedures the jobs call
// (extended properties, xp_instance_regread, INSERT ... EXEC xp_fileexist); a table variable is a temporary table, a
// table type (CREATE TYPE ... AS TABLE) a composite type. INSERT ... EXEC of a string takes the rows of that batch (a USE
// opening it reads another database); a procedure's OUTPUT parameters are handed back to the caller's variables.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.Server;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace Lanlavik.SqlServer.PostgreSql
{
    internal sealed class TSqlBatch
    {
        private readonly SqlServerConnection _owner;
        private readonly NpgsqlTransaction _transaction;
        private readonly int _timeout;
        private readonly Dictionary<string, Variable> _variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        private int _affected = -1;

        internal sealed class Variable
        {
            public object Value;
            public bool IsString;
            public DataTable Table;
            public string TempTable;
            public string TypeName;
            public IList<string[]> TypeColumns;
            public DbType? DbType;
        }

        public TSqlBatch(SqlServerConnection owner, NpgsqlTransaction transaction, int timeout, IEnumerable<DbParameter> parameters)
        {
            _owner = owner;
            _transaction = transaction;
            _timeout = timeout;
            foreach (DbParameter parameter in parameters)
            {
                var sqlParameter = parameter as SqlParameter;
                // A null whose SqlDbType the code did not set (SqlClient calls it nvarchar) goes into a column of any type on
                // SQL Server: it is sent untyped, PostgreSQL taking the type from where it stands.
                bool untyped = sqlParameter != null && (parameter.Value == null || parameter.Value == DBNull.Value)
                    && !TypeDescriptor.GetProperties(sqlParameter)["SqlDbType"].ShouldSerializeValue(sqlParameter);
                var variable = new Variable
                {
                    Value = parameter.Value ?? DBNull.Value,
                    IsString = !untyped && (parameter.Value is string || parameter.DbType == DbType.String || parameter.DbType == DbType.AnsiString),
                    DbType = untyped ? (DbType?)null : parameter.DbType,
                };
                if (sqlParameter != null && sqlParameter.SqlDbType == SqlDbType.Structured)
                {
                    variable.Table = parameter.Value as DataTable ?? ToTable(parameter.Value as IEnumerable<SqlDataRecord>) ?? new DataTable();
                    variable.TypeName = sqlParameter.TypeName;
                }
                _variables[parameter.ParameterName.TrimStart('@')] = variable;
            }
        }

        /// <summary>The rows of a table-valued parameter given as records (the DAL's form).</summary>
        private static DataTable ToTable(IEnumerable<SqlDataRecord> records)
        {
            if (records == null)
            {
                return null;
            }
            var table = new DataTable();
            foreach (SqlDataRecord record in records)
            {
                if (table.Columns.Count == 0)
                {
                    for (int i = 0; i < record.FieldCount; i++)
                    {
                        table.Columns.Add(record.GetName(i), record.GetFieldType(i));
                    }
                }
                var values = new object[record.FieldCount];
                record.GetValues(values);
                table.Rows.Add(values);
            }
            return table;
        }

        /// <summary>Gets whether the database keeps procedures (one that the stand-in created).</summary>
        internal bool HasProcedures
        {
            get
            {
                if (_owner.HasProcedures == null)
                {
                    _owner.HasProcedures = (bool)Scalar("SELECT to_regclass('public.lanlavik_procedure') IS NOT NULL", null);
                }
                return _owner.HasProcedures.Value;
            }
        }

        /// <summary>Gets whether the database keeps extended properties (one that the stand-in created).</summary>
        internal bool HasExtendedProperties
        {
            get { return (bool)Scalar("SELECT to_regclass('public.lanlavik_extended_property') IS NOT NULL", null); }
        }

        /// <summary>
        /// The catalog views' names compare as SQL Server's (case-insensitive): by the database's collation lanlavik_ci,
        /// made on first use.
        /// </summary>
        internal void CaseInsensitiveNames()
        {
            NonQuery("CREATE COLLATION IF NOT EXISTS public.lanlavik_ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false)", null);
        }

        internal Variable GetVariable(string name)
        {
            Variable variable;
            return _variables.TryGetValue(name.TrimStart('@'), out variable) ? variable : null;
        }

        private NpgsqlConnection Connection
        {
            get { return _owner.Inner; }
        }

        public int ExecuteNonQuery(string text)
        {
            Run(Parse(text), false);
            return _affected;
        }

        public DbDataReader ExecuteReader(string text, CommandBehavior behavior)
        {
            // With no result set this still gives a reader of one column and no rows, whereas
            // SqlClient's reader then has a FieldCount of 0.
            return Run(Parse(text), true) ?? Execute("SELECT NULL WHERE false", null, true);
        }

        private static IList<TSqlStatement> Parse(string text)
        {
            IList<ParseError> errors;
            var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(text), out errors);
            // A syntax error comes out as InvalidOperationException, not the SqlException that SQL
            // Server's error gives.
            if (errors.Count > 0)
            {
                throw new InvalidOperationException("T-SQL parse error: " + string.Join("; ", errors.Select(e => e.Line + ":" + e.Column + " " + e.Message)) + " in: " + text);
            }
            // The batches that ScriptDom splits at GO run as one list here, whereas SQL Server
            // rejects GO in a command's text as a syntax error.
            return script.Batches.SelectMany(b => b.Statements).ToList();
        }

        /// <summary>Runs the statements; with <paramref name="wantReader"/>, the trailing plain statements are run together as a reader.</summary>
        private DbDataReader Run(IList<TSqlStatement> statements, bool wantReader)
        {
            int tail = statements.Count;
            TSqlStatement last = tail > 0 ? statements[tail - 1] : null;
            if (wantReader && (ProcedureOf(last) != null || last is IfStatement || last is BeginEndBlockStatement))
            {
                for (int i = 0; i < tail - 1; i++)
                {
                    RunStatement(statements[i]);
                }
                var ifStatement = last as IfStatement;
                if (ifStatement != null)
                {
                    TSqlStatement branch = Condition(ifStatement.Predicate) ? ifStatement.ThenStatement : ifStatement.ElseStatement;
                    return branch == null ? null : Run(new[] { branch }, true);
                }
                var block = last as BeginEndBlockStatement;
                if (block != null)
                {
                    return Run(block.StatementList.Statements, true);
                }
                return ExecuteProcedure((ExecuteStatement)last, true);
            }
            if (wantReader)
            {
                // Only the trailing plain statements form the reader; an earlier SELECT runs
                // through NonQuery and its rows are dropped, whereas SQL Server returns every
                // SELECT's result set.
                while (tail > 0 && IsPlain(statements[tail - 1]))
                {
                    tail--;
                }
            }
            for (int i = 0; i < tail; i++)
            {
                RunStatement(statements[i]);
            }
            if (!wantReader || tail == statements.Count)
            {
                return null;
            }
            var translator = new TSqlTranslator(this);
            string sql = string.Join(";\n", statements.Skip(tail).Select(s => translator.Translate(s)));
            return Execute(sql, translator.UsedVariables, true);
        }

        private static bool IsPlain(TSqlStatement statement)
        {
            return !(statement is DeclareVariableStatement || statement is SetVariableStatement || statement is IfStatement
                || statement is BeginEndBlockStatement || statement is ExecuteStatement || statement is PredicateSetStatement
                || statement is PrintStatement || statement is UseStatement || statement is CreateDatabaseStatement
                || statement is DropDatabaseStatement || statement is BackupDatabaseStatement || statement is RestoreStatement
                || statement is AlterDatabaseStatement || statement is WhileStatement || statement is SetOnOffStatement
                || statement is ProcedureStatementBody || statement is DropProcedureStatement || statement is DeclareTableVariableStatement
                || statement is CreateTypeTableStatement
                || (statement is InsertStatement && ((InsertStatement)statement).InsertSpecification.InsertSource is ExecuteInsertSource));
        }

        private static ExecutableProcedureReference ProcedureOf(TSqlStatement statement)
        {
            var execute = statement as ExecuteStatement;
            return execute == null ? null : execute.ExecuteSpecification.ExecutableEntity as ExecutableProcedureReference;
        }

        private static string ProcedureName(SchemaObjectName name)
        {
            // Names are matched on the full text given, so "dbo.p" and "p" are different
            // procedures here, whereas SQL Server resolves both to the same procedure by the
            // default schema.
            return string.Join(".", name.Identifiers.Where(i => i != null).Select(i => i.Value)).ToLowerInvariant();
        }

        /// <summary>
        /// CREATE (or ALTER) PROCEDURE: PostgreSQL keeps the procedure's T-SQL text (table lanlavik_procedure of the
        /// database), which EXEC runs as a batch of its own over the parameters.
        /// </summary>
        private void CreateProcedure(ProcedureStatementBody procedure)
        {
            string text = string.Concat(procedure.ScriptTokenStream.Skip(procedure.FirstTokenIndex).Take(procedure.LastTokenIndex - procedure.FirstTokenIndex + 1).Select(t => t.Text));
            _variables["lanlavik_name"] = new Variable { Value = ProcedureName(procedure.ProcedureReference.Name), IsString = true };
            _variables["lanlavik_text"] = new Variable { Value = text, IsString = true };
            NonQuery("CREATE TABLE IF NOT EXISTS public.lanlavik_procedure (name text PRIMARY KEY, text text NOT NULL)", null);
            _owner.HasProcedures = true;
            NonQuery("INSERT INTO public.lanlavik_procedure (name, text) VALUES (@lanlavik_name, @lanlavik_text) ON CONFLICT (name) DO UPDATE SET text = excluded.text", new[] { "lanlavik_name", "lanlavik_text" });
        }

        /// <summary>
        /// CREATE TYPE ... AS TABLE: a composite type of the columns (names and types; constraints left out), by which a
        /// table-valued parameter of the type reads its rows.
        /// </summary>
        private void CreateTableType(CreateTypeTableStatement type)
        {
            var translator = new TSqlTranslator(this);
            string columns = string.Join(", ", type.Definition.ColumnDefinitions.Select(c => translator.Translate(c.ColumnIdentifier) + " " + translator.Translate(c.DataType)));
            NonQuery("CREATE TYPE " + translator.Translate(type.Name) + " AS (" + columns + ")", null);
        }

        /// <summary>
        /// DECLARE @t PO.TypeTableX: a variable of a table type is a temporary table of the type's columns, made anew for the
        /// batch; false when the type is no table type of the database.
        /// </summary>
        private bool DeclareTableType(DeclareVariableElement element)
        {
            string type = new TSqlTranslator(this).Translate(((UserDataTypeReference)element.DataType).Name);
            _variables["lanlavik_name"] = new Variable { Value = type, IsString = true };
            if (!(bool)Scalar("SELECT EXISTS (SELECT 1 FROM pg_type WHERE oid = to_regtype(@lanlavik_name) AND typrelid <> 0)", new[] { "lanlavik_name" }))
            {
                return false;
            }
            string name = element.VariableName.Value.TrimStart('@');
            NonQuery("DROP TABLE IF EXISTS pg_temp.lanlavik_" + name + "; CREATE TEMP TABLE lanlavik_" + name + " OF " + type, null);
            _variables[name] = new Variable { TempTable = "pg_temp.lanlavik_" + name };
            return true;
        }

        /// <summary>
        /// The columns (name, type) of a table-valued parameter's table type in order, as SQL Server matches them to the
        /// parameter's columns; null when the database has no such type.
        /// </summary>
        internal IList<string[]> TableTypeColumns(Variable variable)
        {
            if (variable.TypeName == null)
            {
                return null;
            }
            if (variable.TypeColumns == null)
            {
                _variables["lanlavik_name"] = new Variable { Value = variable.TypeName.Replace("[", string.Empty).Replace("]", string.Empty).ToLowerInvariant(), IsString = true };
                var columns = new List<string[]>();
                using (NpgsqlCommand command = Command("SELECT a.attname, format_type(a.atttypid, a.atttypmod) FROM pg_attribute a JOIN pg_type t ON t.typrelid = a.attrelid"
                    + " WHERE t.oid = to_regtype(@lanlavik_name) AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum", new[] { "lanlavik_name" }))
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columns.Add(new[] { reader.GetString(0), reader.GetString(1) });
                    }
                }
                variable.TypeColumns = columns;
            }
            return variable.TypeColumns.Count == 0 ? null : variable.TypeColumns;
        }

        private DbDataReader ExecuteProcedure(ExecuteStatement execute, bool wantReader)
        {
            var reference = (ExecutableProcedureReference)execute.ExecuteSpecification.ExecutableEntity;
            string procedureName = ProcedureName(reference.ProcedureReference.ProcedureReference.Name);
            if (procedureName.EndsWith("extendedproperty", StringComparison.Ordinal))
            {
                ExtendedProperty(procedureName, reference.Parameters);
                return null;
            }
            if (procedureName.EndsWith("xp_instance_regread", StringComparison.Ordinal))
            {
                // The instance's registry: its backup folder is PostgreSQL's data folder; no other value is kept.
                bool backupDirectory = string.Equals(Convert.ToString(Evaluate(reference.Parameters[2].ParameterValue)), "BackupDirectory", StringComparison.OrdinalIgnoreCase);
                GetVariable(((VariableReference)reference.Parameters[3].ParameterValue).Name).Value = backupDirectory ? Scalar("SELECT current_setting('data_directory')", null) : DBNull.Value;
                return null;
            }
            _variables["lanlavik_name"] = new Variable { Value = procedureName, IsString = true };
            var text = Scalar("SELECT text FROM public.lanlavik_procedure WHERE name = @lanlavik_name", new[] { "lanlavik_name" }) as string;
            // A procedure that is not found throws InvalidOperationException here, where SQL
            // Server raises a SqlException with this message.
            if (text == null)
            {
                throw new InvalidOperationException("Could not find stored procedure '" + _variables["lanlavik_name"].Value + "'.");
            }
            var procedure = (ProcedureStatementBody)Parse(text).Single();
            var body = new TSqlBatch(_owner, _transaction, _timeout, Enumerable.Empty<DbParameter>());
            for (int i = 0; i < procedure.Parameters.Count; i++)
            {
                ProcedureParameter parameter = procedure.Parameters[i];
                string name = parameter.VariableName.Value.TrimStart('@');
                ExecuteParameter given = reference.Parameters.FirstOrDefault(p => p.Variable != null && string.Equals(p.Variable.Name.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase))
                    ?? (i < reference.Parameters.Count && reference.Parameters[i].Variable == null ? reference.Parameters[i] : null);
                // A parameter that is neither given nor defaulted becomes null here, whereas SQL
                // Server fails the call because it expects the parameter.
                ScalarExpression value = given != null ? given.ParameterValue : parameter.Value;
                var type = parameter.DataType as SqlDataTypeReference;
                Variable table = given != null && given.ParameterValue is VariableReference ? GetVariable(((VariableReference)given.ParameterValue).Name) : null;
                body._variables[name] = table != null && (table.Table != null || table.TempTable != null) ? table : new Variable
                {
                    Value = value == null ? DBNull.Value : Evaluate(value) ?? DBNull.Value,
                    IsString = type != null && TSqlTranslator.IsStringType(type.SqlDataTypeOption),
                    DbType = table != null ? table.DbType : null,
                };
            }
            DbDataReader reader = body.Run(procedure.StatementList.Statements, wantReader);
            _affected = body._affected;
            // An OUTPUT parameter given a variable hands its value back to it (the procedure's statements before its
            // result have run).
            foreach (ProcedureParameter parameter in procedure.Parameters.Where(p => p.Modifier == ParameterModifier.Output))
            {
                string name = parameter.VariableName.Value.TrimStart('@');
                ExecuteParameter given = reference.Parameters.FirstOrDefault(p => p.Variable != null && string.Equals(p.Variable.Name.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
                Variable target = given != null && given.ParameterValue is VariableReference ? GetVariable(((VariableReference)given.ParameterValue).Name) : null;
                if (target != null)
                {
                    target.Value = body._variables[name].Value;
                }
            }
            return reader;
        }

        /// <summary>
        /// sp_addextendedproperty, sp_updateextendedproperty, sp_dropextendedproperty of the database (@name, @value):
        /// the properties are kept in the database's table lanlavik_extended_property (sys.extended_properties reads it).
        /// </summary>
        private void ExtendedProperty(string procedure, IList<ExecuteParameter> parameters)
        {
            Func<string, int, object> argument = (name, position) =>
            {
                ExecuteParameter given = parameters.FirstOrDefault(p => p.Variable != null && string.Equals(p.Variable.Name, name, StringComparison.OrdinalIgnoreCase))
                    ?? (position < parameters.Count && parameters[position].Variable == null ? parameters[position] : null);
                return given == null ? DBNull.Value : Evaluate(given.ParameterValue) ?? DBNull.Value;
            };
            _variables["lanlavik_name"] = new Variable { Value = argument("@name", 0), IsString = true };
            _variables["lanlavik_value"] = new Variable { Value = Convert.ToString(argument("@value", 1)), IsString = true };
            NonQuery("CREATE TABLE IF NOT EXISTS public.lanlavik_extended_property (name text PRIMARY KEY, value text)", null);
            NonQuery(procedure.EndsWith("sp_dropextendedproperty", StringComparison.Ordinal)
                ? "DELETE FROM public.lanlavik_extended_property WHERE name = @lanlavik_name"
                : "INSERT INTO public.lanlavik_extended_property (name, value) VALUES (@lanlavik_name, @lanlavik_value) ON CONFLICT (name) DO UPDATE SET value = excluded.value",
                new[] { "lanlavik_name", "lanlavik_value" });
        }

        /// <summary>
        /// INSERT INTO ... EXEC of the extended procedure xp_fileexist (@path): its row (FileExists, IsDirectory,
        /// ParentExists) read from PostgreSQL's server (pg_stat_file).
        /// </summary>
        private void InsertExecute(InsertSpecification insert)
        {
            var strings = ((ExecuteInsertSource)insert.InsertSource).Execute.ExecutableEntity as ExecutableStringList;
            if (strings != null)
            {
                InsertExecuteString(insert, Parse(string.Concat(strings.Strings.Select(s => Convert.ToString(Evaluate(s))))));
                return;
            }
            var reference = (ExecutableProcedureReference)((ExecuteInsertSource)insert.InsertSource).Execute.ExecutableEntity;
            string procedureName = ProcedureName(reference.ProcedureReference.ProcedureReference.Name);
            if (!procedureName.EndsWith("xp_fileexist", StringComparison.Ordinal))
            {
                throw new NotSupportedException("INSERT ... EXEC " + procedureName + " is not translated.");
            }
            string path = Convert.ToString(Evaluate(reference.Parameters[0].ParameterValue));
            _variables["lanlavik_path"] = new Variable { Value = path, IsString = true };
            _variables["lanlavik_parent"] = new Variable { Value = Path.GetDirectoryName(path) ?? path, IsString = true };
            var translator = new TSqlTranslator(this);
            NonQuery("INSERT INTO " + translator.Translate(insert.Target)
                + " SELECT CASE WHEN (pg_stat_file(@lanlavik_path, true)).isdir = false THEN 1 ELSE 0 END, CASE WHEN (pg_stat_file(@lanlavik_path, true)).isdir THEN 1 ELSE 0 END,"
                + " CASE WHEN (pg_stat_file(@lanlavik_parent, true)).isdir THEN 1 ELSE 0 END",
                translator.UsedVariables.Concat(new[] { "lanlavik_path", "lanlavik_parent" }));
        }

        /// <summary>
        /// INSERT INTO ... EXEC (string): the rows of the string's batch inserted into the target; a USE that opens the
        /// batch runs the rest of it in that database (a connection of its own, outside the transaction).
        /// </summary>
        private void InsertExecuteString(InsertSpecification insert, IList<TSqlStatement> statements)
        {
            var use = statements.FirstOrDefault() as UseStatement;
            var rows = new List<object[]>();
            using (SqlServerConnection other = use == null ? null
                : new SqlServerConnection(new SqlConnectionStringBuilder(_owner.ConnectionString) { InitialCatalog = use.DatabaseName.Value, Enlist = false }.ConnectionString))
            {
                TSqlBatch batch = this;
                if (other != null)
                {
                    other.Open();
                    batch = new TSqlBatch(other, null, _timeout, Enumerable.Empty<DbParameter>());
                }
                using (DbDataReader reader = batch.Run(statements.Skip(use == null ? 0 : 1).ToList(), true))
                {
                    while (reader != null && reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                }
            }
            var translator = new TSqlTranslator(this);
            string target = translator.Translate(insert.Target);
            foreach (object[] row in rows)
            {
                var names = row.Select((value, i) => "lanlavik_" + i).ToList();
                for (int i = 0; i < row.Length; i++)
                {
                    _variables[names[i]] = new Variable { Value = row[i], IsString = row[i] is string };
                }
                NonQuery("INSERT INTO " + target + " VALUES (" + string.Join(", ", names.Select(n => "@" + n)) + ")", translator.UsedVariables.Concat(names));
            }
        }

        private void RunStatement(TSqlStatement statement)
        {
            var declare = statement as DeclareVariableStatement;
            if (declare != null)
            {
                foreach (DeclareVariableElement element in declare.Declarations)
                {
                    if (element.DataType is UserDataTypeReference && DeclareTableType(element))
                    {
                        continue;
                    }
                    var type = element.DataType as SqlDataTypeReference;
                    _variables[element.VariableName.Value.TrimStart('@')] = new Variable
                    {
                        Value = element.Value == null ? DBNull.Value : Evaluate(element.Value),
                        IsString = type != null && TSqlTranslator.IsStringType(type.SqlDataTypeOption),
                    };
                }
                return;
            }
            var declareTable = statement as DeclareTableVariableStatement;
            if (declareTable != null)
            {
                // A table variable is a temporary table of the session, made anew for the batch.
                string name = declareTable.Body.VariableName.Value.TrimStart('@');
                var translator = new TSqlTranslator(this);
                string columns = string.Join(", ", declareTable.Body.Definition.ColumnDefinitions.Select(c => translator.Translate(c)));
                // The temporary table stays in the session after the batch, until the next DECLARE
                // of that name drops it, whereas SQL Server's table variable ends with its batch.
                NonQuery("DROP TABLE IF EXISTS pg_temp.lanlavik_" + name + "; CREATE TEMP TABLE lanlavik_" + name + " (" + columns + ")", null);
                _variables[name] = new Variable { TempTable = "pg_temp.lanlavik_" + name };
                return;
            }
            var insert = statement as InsertStatement;
            if (insert != null && insert.InsertSpecification.InsertSource is ExecuteInsertSource)
            {
                InsertExecute(insert.InsertSpecification);
                return;
            }
            var set = statement as SetVariableStatement;
            if (set != null)
            {
                // An undeclared variable gives a NullReferenceException here, where SQL Server
                // raises "Must declare the scalar variable".
                Variable variable = GetVariable(set.Variable.Name);
                object value = Evaluate(set.Expression);
                if (set.AssignmentKind == AssignmentKind.AddEquals)
                {
                    value = variable.IsString ? (object)(Convert.ToString(variable.Value) + Convert.ToString(value)) : Convert.ToDecimal(variable.Value) + Convert.ToDecimal(value);
                }
                variable.Value = value ?? DBNull.Value;
                return;
            }
            var ifStatement = statement as IfStatement;
            if (ifStatement != null)
            {
                if (Condition(ifStatement.Predicate))
                {
                    RunStatement(ifStatement.ThenStatement);
                }
                else if (ifStatement.ElseStatement != null)
                {
                    RunStatement(ifStatement.ElseStatement);
                }
                return;
            }
            var block = statement as BeginEndBlockStatement;
            if (block != null)
            {
                foreach (TSqlStatement inner in block.StatementList.Statements)
                {
                    RunStatement(inner);
                }
                return;
            }
            var loop = statement as WhileStatement;
            if (loop != null)
            {
                while (Condition(loop.Predicate))
                {
                    RunStatement(loop.Statement);
                }
                return;
            }
            var procedure = statement as ProcedureStatementBody;
            if (procedure != null)
            {
                CreateProcedure(procedure);
                return;
            }
            var createType = statement as CreateTypeTableStatement;
            if (createType != null)
            {
                CreateTableType(createType);
                return;
            }
            var dropProcedure = statement as DropProcedureStatement;
            if (dropProcedure != null)
            {
                foreach (SchemaObjectName name in dropProcedure.Objects)
                {
                    _variables["lanlavik_name"] = new Variable { Value = ProcedureName(name), IsString = true };
                    NonQuery("DELETE FROM public.lanlavik_procedure WHERE name = @lanlavik_name", new[] { "lanlavik_name" });
                }
                return;
            }
            if (ProcedureOf(statement) != null)
            {
                using (ExecuteProcedure((ExecuteStatement)statement, false))
                {
                }
                return;
            }
            var execute = statement as ExecuteStatement;
            if (execute != null && execute.ExecuteSpecification.ExecutableEntity is ExecutableStringList)
            {
                var strings = (ExecutableStringList)execute.ExecuteSpecification.ExecutableEntity;
                Run(Parse(string.Concat(strings.Strings.Select(s => Convert.ToString(Evaluate(s))))), false);
                return;
            }
            // These are ignored. USE does not change the database, PRINT sends no message, and SET
            // NOCOUNT ON still leaves the affected count summed, whereas SQL Server then gives
            // ExecuteNonQuery -1.
            if (statement is PredicateSetStatement || statement is PrintStatement || statement is UseStatement || statement is SetOnOffStatement)
            {
                return;
            }
            var createDatabase = statement as CreateDatabaseStatement;
            if (createDatabase != null)
            {
                CreateDatabase(createDatabase.DatabaseName.Value);
                return;
            }
            var dropDatabase = statement as DropDatabaseStatement;
            if (dropDatabase != null)
            {
                foreach (Identifier name in dropDatabase.Databases)
                {
                    // WITH (FORCE) ends other sessions on the database, whereas SQL Server's DROP
                    // DATABASE fails while the database is in use.
                    NonQuery("DROP DATABASE " + (dropDatabase.IsIfExists ? "IF EXISTS " : string.Empty) + QuoteDatabase(name.Value) + " WITH (FORCE)", null);
                    NpgsqlConnection.ClearAllPools();
                }
                return;
            }
            var backup = statement as BackupDatabaseStatement;
            if (backup != null)
            {
                // Only the first device is written, whereas SQL Server stripes a backup across all
                // the devices listed.
                Backup(NameOf(backup.DatabaseName), Convert.ToString(Evaluate(backup.Devices[0].PhysicalDevice)));
                return;
            }
            var restore = statement as RestoreStatement;
            if (restore != null && restore.Kind != RestoreStatementKind.Database)
            {
                // FILELISTONLY, HEADERONLY, VERIFYONLY: a dump has no files to move.
                return;
            }
            if (restore != null)
            {
                Restore(NameOf(restore.DatabaseName), Convert.ToString(Evaluate(restore.Devices[0].PhysicalDevice)));
                return;
            }
            if (statement is AlterDatabaseStatement)
            {
                // Recovery models, user modes and file settings: PostgreSQL has none of them.
                return;
            }
            var translate = new TSqlTranslator(this);
            string sql = translate.Translate(statement);
            NonQuery(sql, translate.UsedVariables);
        }

        /// <summary>The truth of a condition, asked of PostgreSQL.</summary>
        private bool Condition(BooleanExpression predicate)
        {
            var translator = new TSqlTranslator(this);
            string condition = "SELECT CASE WHEN " + translator.Translate(predicate) + " THEN 1 ELSE 0 END";
            return Convert.ToInt32(Scalar(condition, translator.UsedVariables)) == 1;
        }

        private string NameOf(IdentifierOrValueExpression name)
        {
            return name.Identifier != null ? name.Identifier.Value : Convert.ToString(Evaluate(name.ValueExpression));
        }

        internal static string QuoteDatabase(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Creates a database, where an integer compares with a boolean column (1/0 for SQL Server's bit), with the
        /// table of its procedures' T-SQL.
        /// </summary>
        private void CreateDatabase(string name, bool withProcedures = true)
        {
            NonQuery("CREATE DATABASE " + QuoteDatabase(name), null);
            using (var connection = new NpgsqlConnection(SqlServerConnection.ToNpgsql(_owner.ConnectionString, name) + ";Enlist=false;Pooling=false"))
            {
                connection.Open();
                // A string compares with a uniqueidentifier (SQL Server converts it): an implicit cast of text to uuid (a
                // restored database gets it from its dump).
                using (var command = new NpgsqlCommand("UPDATE pg_catalog.pg_cast SET castcontext = 'i' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;"
                    + (withProcedures ? " CREATE CAST (text AS uuid) WITH INOUT AS IMPLICIT;"
                        + " CREATE TABLE public.lanlavik_procedure (name text PRIMARY KEY, text text NOT NULL);"
                        + " CREATE TABLE public.lanlavik_extended_property (name text PRIMARY KEY, value text)" : string.Empty), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        private ProcessStartInfo PgTool(string tool, string database, string arguments)
        {
            var builder = new NpgsqlConnectionStringBuilder(SqlServerConnection.ToNpgsql(_owner.ConnectionString, database));
            var info = new ProcessStartInfo(tool, "--host=\"" + builder.Host + "\" --port=" + builder.Port + " --username=\"" + builder.Username + "\" --dbname=\"" + builder.Database + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["PGPASSWORD"] = builder.Password ?? string.Empty;
            return info;
        }

        private static void RunTool(ProcessStartInfo info)
        {
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(Path.GetFileName(info.FileName) + " failed: " + error + output);
                }
            }
        }

        /// <summary>BACKUP DATABASE ... TO DISK: the database dumped by pg_dump (custom format) to the file.</summary>
        private void Backup(string database, string file)
        {
            RunTool(PgTool("pg_dump", database, "--format=custom --no-owner --file=\"" + file + "\""));
        }

        /// <summary>RESTORE DATABASE ... FROM DISK: the database made anew and filled by pg_restore from the file.</summary>
        private void Restore(string database, string file)
        {
            NonQuery("DROP DATABASE IF EXISTS " + QuoteDatabase(database) + " WITH (FORCE)", null);
            NpgsqlConnection.ClearAllPools();
            CreateDatabase(database, false);
            RunTool(PgTool("pg_restore", database, "--no-owner \"" + file + "\""));
        }

        /// <summary>The value of an expression: literals and variables as they are, the others asked of PostgreSQL.</summary>
        private object Evaluate(ScalarExpression expression)
        {
            var literal = expression as StringLiteral;
            if (literal != null)
            {
                return literal.Value;
            }
            var reference = expression as VariableReference;
            if (reference != null)
            {
                return GetVariable(reference.Name).Value;
            }
            var translator = new TSqlTranslator(this);
            string sql = "SELECT " + translator.Translate(expression);
            object value = Scalar(sql, translator.UsedVariables);
            return value;
        }

        private object Scalar(string sql, IEnumerable<string> variables)
        {
            using (NpgsqlCommand command = Command(sql, variables))
            {
                return command.ExecuteScalar();
            }
        }

        private void NonQuery(string sql, IEnumerable<string> variables)
        {
            using (NpgsqlCommand command = Command(sql, variables))
            {
                int affected = command.ExecuteNonQuery();
                if (affected >= 0)
                {
                    _affected = Math.Max(_affected, 0) + affected;
                }
                _variables[TSqlTranslator.RowCount] = new Variable { Value = Math.Max(affected, 0) };
            }
        }

        private DbDataReader Execute(string sql, IEnumerable<string> variables, bool reader)
        {
            NpgsqlCommand command = Command(sql, variables);
            return command.ExecuteReader();
        }

        /// <summary>The PostgreSQL type of a null parameter, from the type the code gave it.</summary>
        private static NpgsqlDbType NullType(DbType? type)
        {
            switch (type)
            {
                case DbType.Int32: return NpgsqlDbType.Integer;
                case DbType.Int16: case DbType.Byte: return NpgsqlDbType.Smallint;
                case DbType.Int64: return NpgsqlDbType.Bigint;
                case DbType.Guid: return NpgsqlDbType.Uuid;
                case DbType.Boolean: return NpgsqlDbType.Boolean;
                case DbType.DateTime: case DbType.DateTime2: case DbType.Date: return NpgsqlDbType.Timestamp;
                case DbType.Decimal: case DbType.Currency: return NpgsqlDbType.Numeric;
                case DbType.Double: return NpgsqlDbType.Double;
                case DbType.Binary: return NpgsqlDbType.Bytea;
                default: return NpgsqlDbType.Unknown;
            }
        }

        private NpgsqlCommand Command(string sql, IEnumerable<string> variables)
        {
            var command = new NpgsqlCommand(sql, Connection, _transaction) { CommandTimeout = _timeout };
            foreach (string name in (variables ?? Enumerable.Empty<string>()).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                Variable variable = GetVariable(name);
                if (variable == null)
                {
                    continue;
                }
                var parameter = new NpgsqlParameter(name.TrimStart('@'), variable.Value ?? DBNull.Value);
                if (variable.Table != null)
                {
                    parameter.Value = TSqlTranslator.ToJson(variable.Table, TableTypeColumns(variable));
                    parameter.NpgsqlDbType = NpgsqlDbType.Text;
                }
                else if (variable.Value == null || variable.Value == DBNull.Value)
                {
                    parameter.NpgsqlDbType = variable.IsString ? NpgsqlDbType.Text : NullType(variable.DbType);
                }
                else if (variable.Value is byte)
                {
                    parameter.Value = (short)(byte)variable.Value;
                }
                else if (variable.Value is Enum)
                {
                    // SqlClient sends an enum as its underlying integer.
                    parameter.Value = Convert.ChangeType(variable.Value, Enum.GetUnderlyingType(variable.Value.GetType()));
                }
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
