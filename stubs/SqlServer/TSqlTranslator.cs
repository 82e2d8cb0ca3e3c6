// Stand-in for SQL Server's dialect: renders a T-SQL statement or expression, parsed by ScriptDom, in PostgreSQL's
// dialect. Names are case-insensitive in T-SQL, so every name is written quoted in lower case ([IP].Domain is
// "ip"."domain"); N'...' strings, the data types, TOP, ISNULL, GETDATE, NEWID, LEN, DATEADD, DATEDIFF, DATEPART,
// CONVERT, QUOTENAME, DB_ID, SCHEMA_ID, OBJECT_ID, TYPE_ID, HAS_DBACCESS, SERVERPROPERTY, CHECKSUM, CHECKSUM_AGG,
// string concatenation with +, a column alias written as a string, table hints, CROSS/OUTER APPLY, MERGE's BY TARGET,
// DELETE ... FROM ... INNER JOIN (DELETE ... USING), a table-valued parameter (its rows as a JSON record set), a table
// variable and a #table (the session's temporary tables) and the catalog views read (sys.databases, schemas, tables,
// table_types, columns, types, extended_properties, fn_listextendedproperty; names compared case-insensitively) are
// rewritten; the rest is passed on.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace Lanlavik.SqlServer.PostgreSql
{
    internal sealed class TSqlTranslator
    {
        /// <summary>The batch variable holding @@ROWCOUNT (the rows of the last statement run).</summary>
        internal const string RowCount = "lanlavik_rowcount";

        private readonly TSqlBatch _batch;
        private readonly Dictionary<int, List<Edit>> _edits = new Dictionary<int, List<Edit>>();
        private readonly Dictionary<int, string> _suffixes = new Dictionary<int, string>();
        private readonly HashSet<int> _emittedSuffixes = new HashSet<int>();

        /// <summary>A rewrite of the tokens from a start to <see cref="Last"/> (the outermost fragment's first).</summary>
        private sealed class Edit
        {
            public int Last;
            public Func<string> Text;
            public bool Rendering;
        }
        private readonly List<string> _usedVariables = new List<string>();
        private IList<TSqlParserToken> _tokens;

        public TSqlTranslator(TSqlBatch batch)
        {
            _batch = batch;
        }

        /// <summary>Gets the names of the variables (parameters) that the translated text reads.</summary>
        public IEnumerable<string> UsedVariables
        {
            get { return _usedVariables; }
        }

        public string Translate(TSqlFragment fragment)
        {
            _tokens = fragment.ScriptTokenStream;
            fragment.Accept(new EditVisitor(this));
            return Render(fragment.FirstTokenIndex, fragment.LastTokenIndex).Trim();
        }

        private string Render(TSqlFragment fragment)
        {
            return Render(fragment.FirstTokenIndex, fragment.LastTokenIndex);
        }

        private string Render(int first, int last)
        {
            var text = new StringBuilder();
            int i = first;
            while (i <= last)
            {
                List<Edit> edits;
                Edit edit = _edits.TryGetValue(i, out edits) ? edits.FirstOrDefault(e => e.Last <= last && !e.Rendering) : null;
                int end = i;
                if (edit != null)
                {
                    edit.Rendering = true;
                    text.Append(edit.Text());
                    edit.Rendering = false;
                    end = edit.Last;
                }
                else
                {
                    text.Append(RenderToken(_tokens[i]));
                }
                for (int k = i; k <= end; k++)
                {
                    string suffix;
                    if (_suffixes.TryGetValue(k, out suffix) && _emittedSuffixes.Add(k))
                    {
                        text.Append(suffix);
                    }
                }
                i = end + 1;
            }
            return text.ToString();
        }

        private string RenderToken(TSqlParserToken token)
        {
            switch (token.TokenType)
            {
                case TSqlTokenType.UnicodeStringLiteral:
                    return token.Text.Substring(1);
                case TSqlTokenType.Variable:
                    _usedVariables.Add(token.Text);
                    return token.Text;
                case TSqlTokenType.QuotedIdentifier:
                    return Quote(token.Text.Substring(1, token.Text.Length - 2));
                default:
                    return token.Text;
            }
        }

        private static string Quote(string name)
        {
            return "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
        }

        private void AddEdit(TSqlFragment fragment, Func<string> text)
        {
            AddEdit(fragment.FirstTokenIndex, fragment.LastTokenIndex, text);
        }

        private void AddEdit(int first, int last, Func<string> text)
        {
            if (first < 0 || last < first)
            {
                return;
            }
            List<Edit> edits;
            if (!_edits.TryGetValue(first, out edits))
            {
                _edits[first] = edits = new List<Edit>();
            }
            edits.Add(new Edit { Last = last, Text = text });
        }

        internal static bool IsStringType(SqlDataTypeOption option)
        {
            return option == SqlDataTypeOption.NVarChar || option == SqlDataTypeOption.VarChar || option == SqlDataTypeOption.NChar
                || option == SqlDataTypeOption.Char || option == SqlDataTypeOption.NText || option == SqlDataTypeOption.Text;
        }

        private static string MapType(SqlDataTypeReference type)
        {
            string size = type.Parameters.Count == 0 ? string.Empty
                : "(" + string.Join(", ", type.Parameters.Select(p => p.Value)) + ")";
            bool max = type.Parameters.Count > 0 && type.Parameters[0] is MaxLiteral;
            switch (type.SqlDataTypeOption)
            {
                case SqlDataTypeOption.NVarChar:
                case SqlDataTypeOption.VarChar:
                    return max || size.Length == 0 ? "text" : "varchar" + size;
                case SqlDataTypeOption.NChar:
                case SqlDataTypeOption.Char:
                    return "char" + size;
                case SqlDataTypeOption.NText:
                case SqlDataTypeOption.Text:
                case SqlDataTypeOption.Sql_Variant:
                    return "text";
                case SqlDataTypeOption.UniqueIdentifier:
                    return "uuid";
                case SqlDataTypeOption.Bit:
                    return "boolean";
                // tinyint becomes smallint here, which also takes negative numbers and values past
                // 255; SQL Server's tinyint only holds 0 to 255.
                case SqlDataTypeOption.TinyInt:
                case SqlDataTypeOption.SmallInt:
                    return "smallint";
                case SqlDataTypeOption.Int:
                    return "int";
                case SqlDataTypeOption.BigInt:
                    return "bigint";
                // float(24) also becomes double precision here and its size is dropped, while SQL
                // Server stores float(1) to float(24) as a 4-byte real.
                case SqlDataTypeOption.Float:
                    return "double precision";
                case SqlDataTypeOption.Real:
                    return "real";
                case SqlDataTypeOption.Decimal:
                case SqlDataTypeOption.Numeric:
                    return "numeric" + size;
                case SqlDataTypeOption.Money:
                case SqlDataTypeOption.SmallMoney:
                    return "numeric(19, 4)";
                // The timestamp here keeps microseconds, while SQL Server rounds datetime to
                // thirds of a millisecond and smalldatetime to the minute.
                case SqlDataTypeOption.DateTime:
                case SqlDataTypeOption.DateTime2:
                case SqlDataTypeOption.SmallDateTime:
                    return "timestamp";
                case SqlDataTypeOption.DateTimeOffset:
                    return "timestamptz";
                case SqlDataTypeOption.Date:
                    return "date";
                case SqlDataTypeOption.Time:
                    return "time";
                // rowversion and timestamp become an ordinary bytea type, which sets no value of
                // its own, unlike SQL Server, which writes a new row version on each insert and
                // update.
                case SqlDataTypeOption.VarBinary:
                case SqlDataTypeOption.Binary:
                case SqlDataTypeOption.Image:
                case SqlDataTypeOption.Timestamp:
                case SqlDataTypeOption.Rowversion:
                    return "bytea";
                default:
                    return type.SqlDataTypeOption.ToString().ToLowerInvariant() + size;
            }
        }

        private static string DatePart(ScalarExpression part)
        {
            var column = part as ColumnReferenceExpression;
            string name = column != null ? column.MultiPartIdentifier.Identifiers.Last().Value : ((Literal)part).Value;
            switch (name.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "doy";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                // dow counts Sunday as 0 and Saturday as 6, while SQL Server's weekday runs from 1
                // to 7, starting at the DATEFIRST day (Sunday is 1 by default).
                case "dw": case "w": case "weekday": return "dow";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                // PostgreSQL's millisecond field includes the seconds, unlike SQL Server's, which
                // runs from 0 to 999: at 10:00:05.123 it gives 5123 here and 123 there.
                default: return "millisecond";
            }
        }

        private bool IsString(ScalarExpression expression)
        {
            if (expression is StringLiteral)
            {
                return true;
            }
            var parenthesis = expression as ParenthesisExpression;
            if (parenthesis != null)
            {
                return IsString(parenthesis.Expression);
            }
            var binary = expression as BinaryExpression;
            if (binary != null)
            {
                return binary.BinaryExpressionType == BinaryExpressionType.Add && (IsString(binary.FirstExpression) || IsString(binary.SecondExpression));
            }
            var variable = expression as VariableReference;
            if (variable != null)
            {
                TSqlBatch.Variable value = _batch.GetVariable(variable.Name);
                return value != null && (value.IsString || value.Value is string);
            }
            var cast = expression as CastCall;
            if (cast != null)
            {
                return cast.DataType is SqlDataTypeReference && IsStringType(((SqlDataTypeReference)cast.DataType).SqlDataTypeOption);
            }
            var convert = expression as ConvertCall;
            if (convert != null)
            {
                return convert.DataType is SqlDataTypeReference && IsStringType(((SqlDataTypeReference)convert.DataType).SqlDataTypeOption);
            }
            var function = expression as FunctionCall;
            if (function != null)
            {
                switch (function.FunctionName.Value.ToUpperInvariant())
                {
                    case "QUOTENAME": case "REPLACE": case "LEFT": case "RIGHT": case "SUBSTRING": case "LTRIM": case "RTRIM":
                    case "UPPER": case "LOWER": case "CONCAT": case "DB_NAME": case "NEWID":
                        return true;
                    case "ISNULL": case "COALESCE":
                        return function.Parameters.Any(IsString);
                }
            }
            return false;
        }

        /// <summary>The rows of a table-valued parameter as a JSON array of objects (json_to_recordset reads it).</summary>
        internal static string ToJson(DataTable table, IList<string[]> typeColumns)
        {
            var json = new StringBuilder("[");
            foreach (DataRow row in table.Rows)
            {
                json.Append(json.Length > 1 ? ",{" : "{");
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    string name = typeColumns != null && c < typeColumns.Count ? typeColumns[c][0] : table.Columns[c].ColumnName.ToLowerInvariant();
                    json.Append(c > 0 ? "," : string.Empty).Append(JsonString(name)).Append(':');
                    object value = row[c];
                    if (value == null || value == DBNull.Value)
                    {
                        json.Append("null");
                    }
                    else if (value is bool)
                    {
                        json.Append((bool)value ? "true" : "false");
                    }
                    else if (value is DateTime)
                    {
                        json.Append(JsonString(((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture)));
                    }
                    else if (value is IConvertible && !(value is string) && !(value is char))
                    {
                        json.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        json.Append(JsonString(Convert.ToString(value, CultureInfo.InvariantCulture)));
                    }
                }
                json.Append('}');
            }
            return json.Append(']').ToString();
        }

        private static string JsonString(string text)
        {
            var json = new StringBuilder("\"");
            foreach (char c in text)
            {
                if (c == '"' || c == '\\')
                {
                    json.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    json.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                }
                else
                {
                    json.Append(c);
                }
            }
            return json.Append('"').ToString();
        }

        private static string ColumnType(Type type)
        {
            if (type == typeof(Guid)) return "uuid";
            if (type == typeof(int)) return "int";
            if (type == typeof(short) || type == typeof(byte)) return "smallint";
            if (type == typeof(long)) return "bigint";
            if (type == typeof(bool)) return "boolean";
            if (type == typeof(DateTime)) return "timestamp";
            if (type == typeof(decimal)) return "numeric";
            if (type == typeof(double) || type == typeof(float)) return "double precision";
            return "text";
        }

        /// <summary>SQL Server's catalog views that the code reads, from PostgreSQL's catalog.</summary>
        private static readonly Dictionary<string, string> SystemViews = new Dictionary<string, string>
        {
            // A database that an interrupted DROP left invalid cannot be opened: not online (OFFLINE, 6).
            { "databases", "SELECT datname AS name, oid::int AS database_id, CASE WHEN datconnlimit = -2 THEN 6 ELSE 0 END AS state, datcollate AS collation_name FROM pg_database WHERE NOT datistemplate" },
            { "schemas", "SELECT nspname::text COLLATE public.lanlavik_ci AS name, oid::int AS schema_id FROM pg_namespace" },
            { "tables", "SELECT c.relname AS name, c.relnamespace::int AS schema_id, 0 AS is_ms_shipped FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace"
                + " WHERE c.relkind = 'r' AND n.nspname NOT IN ('pg_catalog', 'information_schema') AND c.relname NOT IN ('lanlavik_procedure', 'lanlavik_extended_property')" },
            // Table types (CREATE TYPE ... AS TABLE: composite types), the columns of a type or table, and the types by SQL Server's
            // names, sizes in bytes as SQL Server gives them (an nvarchar's twice its length, -1 for max).
            { "table_types", "SELECT t.typname::text COLLATE public.lanlavik_ci AS name, t.typnamespace::int AS schema_id, t.typrelid::int AS type_table_object_id"
                + " FROM pg_type t JOIN pg_class c ON c.oid = t.typrelid WHERE c.relkind = 'c'" },
            { "columns", "SELECT a.attrelid::int AS object_id, a.attname::text COLLATE public.lanlavik_ci AS name, a.attnum::int AS column_id, NOT a.attnotnull AS is_nullable,"
                + " false AS is_identity, a.atttypid::int AS system_type_id, a.atttypid::int AS user_type_id,"
                + " CASE WHEN a.atttypid <> 1700 THEN 0 WHEN a.atttypmod < 4 THEN 18 ELSE ((a.atttypmod - 4) >> 16) & 65535 END AS precision,"
                + " CASE WHEN a.atttypid <> 1700 OR a.atttypmod < 4 THEN 0 ELSE (a.atttypmod - 4) & 65535 END AS scale,"
                + " CASE WHEN a.atttypid NOT IN (25, 1042, 1043) THEN a.attlen::int WHEN a.atttypmod > 4 THEN (a.atttypmod - 4) * 2 ELSE -1 END AS max_length"
                + " FROM pg_attribute a WHERE a.attnum > 0 AND NOT a.attisdropped" },
            { "types", "SELECT oid::int AS system_type_id, oid::int AS user_type_id, CASE typname WHEN 'uuid' THEN 'uniqueidentifier' WHEN 'int4' THEN 'int'"
                + " WHEN 'int2' THEN 'smallint' WHEN 'int8' THEN 'bigint' WHEN 'bool' THEN 'bit' WHEN 'timestamp' THEN 'datetime' WHEN 'numeric' THEN 'decimal'"
                + " WHEN 'float8' THEN 'float' WHEN 'float4' THEN 'real' WHEN 'bytea' THEN 'varbinary' WHEN 'date' THEN 'date' ELSE 'nvarchar' END AS name FROM pg_type" },
            { "extended_properties", "SELECT 0 AS class, 0 AS major_id, 0 AS minor_id, name, value FROM public.lanlavik_extended_property" },
            { "extended_properties-none", "SELECT 0 AS class, 0 AS major_id, 0 AS minor_id, ''::text AS name, ''::text AS value WHERE false" },
        };

        private sealed class EditVisitor : TSqlFragmentVisitor
        {
            private readonly TSqlTranslator _translator;

            public EditVisitor(TSqlTranslator translator)
            {
                _translator = translator;
            }

            public override void Visit(SchemaObjectName node)
            {
                if (node.SchemaIdentifier != null && string.Equals(node.SchemaIdentifier.Value, "dbo", StringComparison.OrdinalIgnoreCase))
                {
                    _translator.AddEdit(node.SchemaIdentifier, () => "public");
                }
            }

            public override void Visit(CreateTableStatement node)
            {
                if (node.SchemaObjectName.BaseIdentifier.Value.StartsWith("#", StringComparison.Ordinal))
                {
                    // A #table is the session's temporary table, as SQL Server keeps it; its name resolves there first.
                    _translator.AddEdit(node.FirstTokenIndex, node.FirstTokenIndex, () => "CREATE TEMP");
                }
            }

            public override void Visit(SelectScalarExpression node)
            {
                if (node.ColumnName != null && node.ColumnName.ValueExpression is StringLiteral)
                {
                    // A column named by a string (AS 'Type.Text') is a quoted name in PostgreSQL.
                    _translator.AddEdit(node.ColumnName, () => Quote(node.ColumnName.Value));
                }
            }

            public override void Visit(ExistsPredicate node)
            {
                if (_translator._tokens[node.FirstTokenIndex].TokenType != TSqlTokenType.Exists)
                {
                    // EXISTS( written without a space: the predicate starts at its parenthesis, the keyword before it is left out here
                    int keyword = node.FirstTokenIndex - 1;
                    while (keyword >= 0 && _translator._tokens[keyword].TokenType == TSqlTokenType.WhiteSpace)
                    {
                        keyword--;
                    }
                    if (keyword >= 0 && _translator._tokens[keyword].TokenType == TSqlTokenType.Exists)
                    {
                        _translator.AddEdit(keyword, node.FirstTokenIndex - 1, () => string.Empty);
                    }
                    _translator.AddEdit(node, () => "EXISTS " + _translator.Render(node.Subquery));
                }
            }

            public override void Visit(Identifier node)
            {
                _translator.AddEdit(node, () => Quote(node.Value));
            }

            public override void Visit(GlobalVariableExpression node)
            {
                if (string.Equals(node.Name, "@@ROWCOUNT", StringComparison.OrdinalIgnoreCase))
                {
                    _translator.AddEdit(node, () =>
                    {
                        _translator._usedVariables.Add("@" + RowCount);
                        return "@" + RowCount;
                    });
                }
            }

            public override void Visit(SqlDataTypeReference node)
            {
                _translator.AddEdit(node, () => MapType(node));
            }

            public override void Visit(UserDataTypeReference node)
            {
                string name = node.Name.BaseIdentifier.Value.ToLowerInvariant();
                // sysname becomes a nullable varchar(128), while SQL Server's sysname is
                // nvarchar(128) and NOT NULL unless it is declared otherwise.
                _translator.AddEdit(node, () => name == "sysname" ? "varchar(128)" : name);
            }

            public override void Visit(BinaryExpression node)
            {
                // + becomes || only where IsString recognises an operand as a string, so adding
                // two varchar columns stays +, which PostgreSQL does not define for text; SQL
                // Server concatenates them.
                if (node.BinaryExpressionType == BinaryExpressionType.Add && (_translator.IsString(node.FirstExpression) || _translator.IsString(node.SecondExpression)))
                {
                    for (int i = node.FirstExpression.LastTokenIndex + 1; i < node.SecondExpression.FirstTokenIndex; i++)
                    {
                        if (_translator._tokens[i].TokenType == TSqlTokenType.Plus)
                        {
                            _translator.AddEdit(i, i, () => "||");
                        }
                    }
                }
            }

            public override void Visit(QuerySpecification node)
            {
                if (node.TopRowFilter != null)
                {
                    // Only the TOP expression is kept, so TOP 10 PERCENT becomes LIMIT 10 and WITH
                    // TIES is dropped. In SQL Server the first returns that percentage of rows and
                    // the second adds the tied rows.
                    _translator.AddEdit(node.TopRowFilter, () => string.Empty);
                    _translator._suffixes[node.LastTokenIndex] = " LIMIT " + _translator.Render(node.TopRowFilter.Expression);
                }
            }

            public override void Visit(NamedTableReference node)
            {
                SchemaObjectName name = node.SchemaObject;
                string view;
                if (name.SchemaIdentifier != null && string.Equals(name.SchemaIdentifier.Value, "sys", StringComparison.OrdinalIgnoreCase)
                    && SystemViews.TryGetValue(name.BaseIdentifier.Value.ToLowerInvariant(), out view))
                {
                    if (view.Contains("lanlavik_ci"))
                    {
                        _translator._batch.CaseInsensitiveNames();
                    }
                    if (view.Contains("lanlavik_extended_property") && !_translator._batch.HasExtendedProperties)
                    {
                        // A database that the stand-in did not create has no properties.
                        view = SystemViews["extended_properties-none"];
                    }
                    _translator.AddEdit(name, () => "(" + view + ")" + (node.Alias == null ? " AS " + Quote(name.BaseIdentifier.Value) : string.Empty));
                }
                if (node.TableHints.Count > 0)
                {
                    int first = node.TableHints[0].FirstTokenIndex;
                    int last = node.TableHints[node.TableHints.Count - 1].LastTokenIndex;
                    while (first > node.FirstTokenIndex && _translator._tokens[first].TokenType != TSqlTokenType.With)
                    {
                        first--;
                    }
                    while (last < node.LastTokenIndex && _translator._tokens[last].TokenType != TSqlTokenType.RightParenthesis)
                    {
                        last++;
                    }
                    // The whole WITH (...) of table hints such as NOLOCK or UPDLOCK is removed, so
                    // none of their locking or reading rules apply here, unlike SQL Server.
                    _translator.AddEdit(first, last, () => string.Empty);
                }
            }

            /// <summary>
            /// fn_listextendedproperty(name, ...) of the database's level (the other arguments null): its properties of that
            /// name (all when null), from the table sp_addextendedproperty keeps (objtype, objname, name, value).
            /// </summary>
            public override void Visit(SchemaObjectFunctionTableReference node)
            {
                if (!string.Equals(node.SchemaObject.BaseIdentifier.Value, "fn_listextendedproperty", StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                int last = node.Parameters[node.Parameters.Count - 1].LastTokenIndex;
                while (_translator._tokens[last].TokenType != TSqlTokenType.RightParenthesis)
                {
                    last++;
                }
                string alias = node.Alias == null ? " AS " + Quote(node.SchemaObject.BaseIdentifier.Value) : string.Empty;
                _translator.AddEdit(node.FirstTokenIndex, last, () => !_translator._batch.HasExtendedProperties
                    ? "(SELECT NULL::text AS objtype, NULL::text AS objname, ''::text AS name, ''::text AS value WHERE false)" + alias
                    : "(SELECT NULL::text AS objtype, NULL::text AS objname, name, value FROM public.lanlavik_extended_property WHERE name = " + _translator.Render(node.Parameters[0])
                        + " OR " + _translator.Render(node.Parameters[0]) + " IS NULL)" + alias);
            }

            public override void Visit(VariableTableReference node)
            {
                TSqlBatch.Variable variable = _translator._batch.GetVariable(node.Variable.Name);
                if (variable != null && variable.TempTable != null)
                {
                    _translator.AddEdit(node, () => variable.TempTable + (node.Alias == null ? string.Empty : " AS " + Quote(node.Alias.Value)));
                    return;
                }
                if (variable == null || variable.Table == null)
                {
                    return;
                }
                string name = node.Variable.Name;
                IList<string[]> typeColumns = _translator._batch.TableTypeColumns(variable);
                string columns = typeColumns != null ? string.Join(", ", typeColumns.Select(c => Quote(c[0]) + " " + c[1]))
                    : string.Join(", ", variable.Table.Columns.Cast<DataColumn>().Select(c => Quote(c.ColumnName) + " " + ColumnType(c.DataType)));
                string alias = node.Alias == null ? Quote(name.TrimStart('@')) : Quote(node.Alias.Value);
                _translator.AddEdit(node, () =>
                {
                    _translator._usedVariables.Add(name);
                    return "json_to_recordset(" + name + "::json) AS " + alias + "(" + columns + ")";
                });
            }

            public override void Visit(UnqualifiedJoin node)
            {
                if (node.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply || node.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply)
                {
                    bool outer = node.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply;
                    _translator.AddEdit(node, () => _translator.Render(node.FirstTableReference) + (outer ? " LEFT JOIN LATERAL " : " CROSS JOIN LATERAL ")
                        + _translator.Render(node.SecondTableReference) + (outer ? " ON true" : string.Empty));
                }
            }

            public override void Visit(MergeSpecification node)
            {
                // WHEN NOT MATCHED BY TARGET is PostgreSQL's WHEN NOT MATCHED.
                for (int i = node.FirstTokenIndex; i < node.LastTokenIndex; i++)
                {
                    if (string.Equals(_translator._tokens[i].Text, "BY", StringComparison.OrdinalIgnoreCase))
                    {
                        int next = i + 1;
                        while (next < node.LastTokenIndex && _translator._tokens[next].TokenType == TSqlTokenType.WhiteSpace)
                        {
                            next++;
                        }
                        if (string.Equals(_translator._tokens[next].Text, "TARGET", StringComparison.OrdinalIgnoreCase))
                        {
                            _translator.AddEdit(i, next, () => string.Empty);
                        }
                    }
                }
                MergeIntoAndBySourceDelete(node);
            }

            /// <summary>
            /// MERGE without INTO takes it; WHEN NOT MATCHED BY SOURCE [AND ...] THEN DELETE (not in PostgreSQL 15) is a
            /// DELETE after the MERGE of the target's rows that the condition keeps and that no source row matches.
            /// </summary>
            private void MergeIntoAndBySourceDelete(MergeSpecification node)
            {
                int keyword = node.Target.FirstTokenIndex - 1;
                while (keyword > 0 && _translator._tokens[keyword].TokenType == TSqlTokenType.WhiteSpace)
                {
                    keyword--;
                }
                if (string.Equals(_translator._tokens[keyword].Text, "MERGE", StringComparison.OrdinalIgnoreCase))
                {
                    _translator.AddEdit(keyword, keyword, () => "MERGE INTO");
                }
                var target = node.Target as NamedTableReference;
                MergeActionClause bySource = node.ActionClauses.FirstOrDefault(c => c.Condition == MergeCondition.NotMatchedBySource && c.Action is DeleteMergeAction);
                if (target == null || bySource == null)
                {
                    return;
                }
                int first = bySource.FirstTokenIndex;
                while (!string.Equals(_translator._tokens[first].Text, "WHEN", StringComparison.OrdinalIgnoreCase))
                {
                    first--;
                }
                _translator.AddEdit(first, bySource.LastTokenIndex, () => "; DELETE FROM " + _translator.Render(target.SchemaObject) + (node.TableAlias == null ? string.Empty : " AS " + Quote(node.TableAlias.Value))
                    + " WHERE " + (bySource.SearchCondition == null ? string.Empty : "(" + _translator.Render(bySource.SearchCondition) + ") AND ")
                    + "NOT EXISTS (SELECT 1 FROM " + _translator.Render(node.TableReference) + " WHERE " + _translator.Render(node.SearchCondition) + ")");
            }

            /// <summary>The DELETE of a table named by itself in its FROM (no alias): see <see cref="Visit(DeleteSpecification)"/>.</summary>
            private void VisitJoinedDelete(DeleteSpecification node)
            {
                // DELETE T FROM T INNER JOIN X ON c WHERE w: PostgreSQL's DELETE FROM T alias USING X WHERE c AND w.
                var target = node.Target as NamedTableReference;
                var leaves = new List<TableReference>();
                var conditions = new List<BooleanExpression>();
                if (target == null || node.FromClause == null || !node.FromClause.TableReferences.All(r => Flatten(r, leaves, conditions)))
                {
                    return;
                }
                string name = target.SchemaObject.BaseIdentifier.Value;
                TableReference own = leaves.OfType<NamedTableReference>().FirstOrDefault(l => string.Equals(l.Alias != null ? l.Alias.Value : l.SchemaObject.BaseIdentifier.Value, name, StringComparison.OrdinalIgnoreCase));
                if (own == null)
                {
                    return;
                }
                if (node.WhereClause != null)
                {
                    conditions.Add(node.WhereClause.SearchCondition);
                }
                _translator.AddEdit(node, () => "DELETE FROM " + _translator.Render(own)
                    + (leaves.Count > 1 ? " USING " + string.Join(", ", leaves.Where(l => l != own).Select(l => _translator.Render(l))) : string.Empty)
                    + (conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions.Select(c => "(" + _translator.Render(c) + ")")) : string.Empty));
            }

            /// <summary>The tables and the join conditions of a FROM clause of inner joins; false for another join.</summary>
            private static bool Flatten(TableReference reference, List<TableReference> leaves, List<BooleanExpression> conditions)
            {
                var parenthesis = reference as JoinParenthesisTableReference;
                if (parenthesis != null)
                {
                    return Flatten(parenthesis.Join, leaves, conditions);
                }
                var join = reference as QualifiedJoin;
                if (join != null)
                {
                    conditions.Add(join.SearchCondition);
                    return join.QualifiedJoinType == QualifiedJoinType.Inner && Flatten(join.FirstTableReference, leaves, conditions) && Flatten(join.SecondTableReference, leaves, conditions);
                }
                leaves.Add(reference);
                return !(reference is JoinTableReference);
            }

            public override void Visit(UpdateSpecification node)
            {
                // UPDATE alias SET ... FROM X alias JOIN ...: PostgreSQL's target is the table itself, the row of the FROM's
                // alias by its ctid.
                // UPDATE X SET ... FROM X alias ...: SQL Server binds the target to the FROM's one reference to X.
                var target = node.Target as NamedTableReference;
                NamedTableReference aliased = target == null || node.FromClause == null ? null
                    : target.SchemaObject.SchemaIdentifier == null ? FindAliased(node.FromClause, target.SchemaObject.BaseIdentifier.Value) : null;
                if (aliased == null && target != null && node.FromClause != null)
                {
                    var finder = new AliasFinder { Table = target.SchemaObject };
                    node.FromClause.Accept(finder);
                    aliased = finder.Count == 1 ? finder.Found : null;
                }
                if (aliased == null)
                {
                    return;
                }
                string match = "lanlavik_target.ctid = " + Quote(aliased.Alias.Value) + ".ctid";
                _translator.AddEdit(target, () => _translator.Render(aliased.SchemaObject) + " AS lanlavik_target");
                if (node.WhereClause != null)
                {
                    _translator.AddEdit(node.WhereClause, () => "WHERE " + match + " AND (" + _translator.Render(node.WhereClause.SearchCondition) + ")");
                }
                else
                {
                    _translator._suffixes[node.FromClause.LastTokenIndex] = " WHERE " + match;
                }
            }

            public override void Visit(DeleteSpecification node)
            {
                // DELETE alias FROM X alias JOIN ...: DELETE FROM X USING the joins, the row of the alias by its ctid.
                var target = node.Target as NamedTableReference;
                NamedTableReference aliased = target == null || target.SchemaObject.SchemaIdentifier != null || node.FromClause == null ? null
                    : FindAliased(node.FromClause, target.SchemaObject.BaseIdentifier.Value);
                if (aliased == null)
                {
                    VisitJoinedDelete(node);
                    return;
                }
                string match = "lanlavik_target.ctid = " + Quote(aliased.Alias.Value) + ".ctid";
                _translator.AddEdit(node.FirstTokenIndex, target.LastTokenIndex, () => "DELETE FROM " + _translator.Render(aliased.SchemaObject) + " AS lanlavik_target");
                _translator.AddEdit(node.FromClause.FirstTokenIndex, node.FromClause.FirstTokenIndex, () => "USING");
                if (node.WhereClause != null)
                {
                    _translator.AddEdit(node.WhereClause, () => "WHERE " + match + " AND (" + _translator.Render(node.WhereClause.SearchCondition) + ")");
                }
                else
                {
                    _translator._suffixes[node.FromClause.LastTokenIndex] = " WHERE " + match;
                }
            }

            private static NamedTableReference FindAliased(TSqlFragment from, string alias)
            {
                var finder = new AliasFinder { Alias = alias };
                from.Accept(finder);
                return finder.Found;
            }

            private sealed class AliasFinder : TSqlFragmentVisitor
            {
                public string Alias;
                public SchemaObjectName Table;
                public NamedTableReference Found;
                public int Count;

                public override void Visit(NamedTableReference node)
                {
                    if (Table != null)
                    {
                        // The aliased references to the table (schema and name compared; no schema is dbo's).
                        if (node.Alias != null && SameName(node.SchemaObject.BaseIdentifier, Table.BaseIdentifier)
                            && SameName(node.SchemaObject.SchemaIdentifier, Table.SchemaIdentifier))
                        {
                            Found = node;
                            Count++;
                        }
                    }
                    else if (Found == null && node.Alias != null && string.Equals(node.Alias.Value, Alias, StringComparison.OrdinalIgnoreCase))
                    {
                        Found = node;
                    }
                }

                private static bool SameName(Identifier a, Identifier b)
                {
                    return string.Equals(a != null ? a.Value : "dbo", b != null ? b.Value : "dbo", StringComparison.OrdinalIgnoreCase);
                }
            }

            public override void Visit(AssignmentSetClause node)
            {
                if (node.Column != null && node.Column.MultiPartIdentifier.Count > 1)
                {
                    _translator.AddEdit(node.Column, () => Quote(node.Column.MultiPartIdentifier.Identifiers.Last().Value));
                }
            }

            /// <summary>
            /// A 0 or 1 beside a column in ISNULL/COALESCE is a bit as well as an int: an untyped literal that takes the
            /// column's type (PostgreSQL matches no boolean with an integer there).
            /// </summary>
            private void UntypedBitLiterals(IList<ScalarExpression> arguments)
            {
                if (arguments.All(a => a is Literal))
                {
                    return;
                }
                foreach (IntegerLiteral literal in arguments.OfType<IntegerLiteral>().Where(l => l.Value == "0" || l.Value == "1"))
                {
                    _translator.AddEdit(literal, () => "'" + literal.Value + "'");
                }
            }

            public override void Visit(ConvertCall node)
            {
                _translator.AddEdit(node, () => "CAST(" + _translator.Render(node.Parameter) + " AS " + _translator.Render(node.DataType) + ")");
            }

            public override void Visit(FunctionCall node)
            {
                IList<ScalarExpression> p = node.Parameters;
                Func<int, string> arg = i => _translator.Render(p[i]);
                switch (node.FunctionName.Value.ToUpperInvariant())
                {
                    case "ISNULL":
                    case "COALESCE":
                        _translator.AddEdit(node.FunctionName, () => "COALESCE");
                        UntypedBitLiterals(p);
                        break;
                    case "COUNT":
                        // T-SQL's COUNT is an int, PostgreSQL's a bigint.
                        _translator.AddEdit(node.FunctionName, () => "CAST(count");
                        _translator._suffixes[node.LastTokenIndex] = " AS int)";
                        break;
                    case "LEN":
                        // length counts trailing spaces of text and varchar values, unlike SQL
                        // Server's LEN, which leaves them out: 'a ' is 2 here and 1 there.
                        _translator.AddEdit(node.FunctionName, () => "length");
                        break;
                    case "GETDATE":
                    case "SYSDATETIME":
                        // LOCALTIMESTAMP gives the start of the current transaction, so it stays
                        // the same across the statements of one transaction, while SQL Server's
                        // GETDATE is read again in each statement.
                        _translator.AddEdit(node, () => "LOCALTIMESTAMP");
                        break;
                    case "GETUTCDATE":
                    case "SYSUTCDATETIME":
                        // now() is also the start time of the transaction, so this UTC time stays
                        // fixed within a transaction, unlike GETUTCDATE in SQL Server.
                        _translator.AddEdit(node, () => "(now() AT TIME ZONE 'utc')");
                        break;
                    case "NEWID":
                        _translator.AddEdit(node, () => "gen_random_uuid()");
                        break;
                    case "DB_ID":
                        _translator.AddEdit(node, () => "(SELECT oid::int FROM pg_database WHERE datname = " + (p.Count == 0 ? "current_database()" : arg(0)) + ")");
                        break;
                    case "DB_NAME":
                        // Any argument is ignored and the current database's name is always given,
                        // while SQL Server's DB_NAME(id) names the database with that id.
                        _translator.AddEdit(node, () => "current_database()");
                        break;
                    case "TYPE_ID":
                        _translator.AddEdit(node, () => "to_regtype(lower(replace(replace(" + arg(0) + ", '[', ''), ']', '')))::oid::int");
                        break;
                    case "SCHEMA_ID":
                        // The argument is required here: a SCHEMA_ID() call with no argument fails
                        // on p[0] when it is rendered, while SQL Server returns the caller's
                        // default schema.
                        _translator.AddEdit(node, () => "(SELECT oid::int FROM pg_namespace WHERE nspname = lower(" + arg(0) + "))");
                        break;
                    case "OBJECT_ID":
                        _translator.AddEdit(node, () => !_translator._batch.HasProcedures ? "to_regclass(lower(" + arg(0) + "))::oid::int"
                            : "COALESCE(to_regclass(lower(" + arg(0) + "))::oid::int, (SELECT 0 FROM public.lanlavik_procedure WHERE name = lower(replace(replace("
                            + arg(0) + ", '[', ''), ']', ''))))");
                        break;
                    case "QUOTENAME":
                        // Brackets are always used and any second argument is ignored, so
                        // QUOTENAME('a', '"') gives [a] here and "a" in SQL Server. There is also
                        // no NULL for input longer than 128 characters.
                        _translator.AddEdit(node, () => "('[' || replace(" + arg(0) + ", ']', ']]') || ']')");
                        break;
                    case "DATEADD":
                        _translator.AddEdit(node, () => "(" + arg(2) + " + (" + arg(1) + ") * interval '1 " + DatePart(p[0]) + "')");
                        break;
                    case "DATEPART":
                        _translator.AddEdit(node, () => "date_part('" + DatePart(p[0]) + "', " + arg(1) + ")::int");
                        break;
                    case "YEAR":
                    case "MONTH":
                    case "DAY":
                        _translator.AddEdit(node, () => "date_part('" + node.FunctionName.Value.ToLowerInvariant() + "', " + arg(0) + ")::int");
                        break;
                    case "DATEDIFF":
                        _translator.AddEdit(node, () => DateDiff(DatePart(p[0]), arg(1), arg(2)));
                        break;
                    case "CHECKSUM":
                        // A hash of the values; CHECKSUM_AGG, their exclusive or.
                        _translator.AddEdit(node, () => "hashtext(concat_ws('|', " + string.Join(", ", p.Select(x => _translator.Render(x))) + "))");
                        break;
                    case "CHECKSUM_AGG":
                        _translator.AddEdit(node.FunctionName, () => "bit_xor");
                        break;
                    case "HAS_DBACCESS":
                        _translator.AddEdit(node, () => "CASE WHEN has_database_privilege(" + arg(0) + ", 'CONNECT') THEN 1 ELSE 0 END");
                        break;
                    // Only these five properties are answered and any other name gives NULL, while
                    // SQL Server answers many more. The engine edition is always 3 here.
                    case "SERVERPROPERTY":
                        // The engine edition of a full server (3): no Express size limit; PostgreSQL's version, data folder, machine.
                        _translator.AddEdit(node, () => "CASE lower(" + arg(0) + ") WHEN 'engineedition' THEN '3' WHEN 'productversion' THEN split_part(current_setting('server_version'), ' ', 1)"
                            + " WHEN 'instancedefaultdatapath' THEN current_setting('data_directory') WHEN 'instancedefaultlogpath' THEN current_setting('data_directory')"
                            + " WHEN 'machinename' THEN btrim(pg_read_file('/etc/hostname', 0, 255, true), E' \\n') END");
                        break;
                    case "GETRESOURCESTRING":
                        ResourceString(node, arg);
                        break;
                    default:
                        _translator.AddEdit(node.FunctionName, () => node.FunctionName.Value);
                        break;
                }
            }

            /// <summary>
            /// IW.GetResourceString(id, language, country) (the framework's function, in no part): the text of the
            /// resource string in that language and country, from IW.ResourceString; null when it has none.
            /// </summary>
            private void ResourceString(FunctionCall node, Func<int, string> arg)
            {
                _translator.AddEdit(node, () => "(SELECT \"text\" FROM \"iw\".\"resourcestring\" WHERE \"resourceid\" = " + arg(0)
                    + " AND \"languageid\" = " + arg(1) + " AND \"countryid\" = " + arg(2) + " LIMIT 1)");
            }

            /// <summary>
            /// This measures elapsed time, not boundaries crossed: DATEDIFF(hour, '10:59', '11:01')
            /// is 0 here and 1 in SQL Server. Parts with no case here (quarter, dayofyear, weekday)
            /// fall to the millisecond count.
            /// </summary>
            private static string DateDiff(string part, string start, string end)
            {
                switch (part)
                {
                    case "year":
                        return "(date_part('year', " + end + ") - date_part('year', " + start + "))::int";
                    case "month":
                        return "((date_part('year', " + end + ") - date_part('year', " + start + ")) * 12 + date_part('month', " + end + ") - date_part('month', " + start + "))::int";
                    case "day":
                        return "(CAST(" + end + " AS date) - CAST(" + start + " AS date))";
                    case "week":
                        // Whole weeks of elapsed days (13 days give 1), while SQL Server counts
                        // the Sunday boundaries crossed between the two dates.
                        return "((CAST(" + end + " AS date) - CAST(" + start + " AS date)) / 7)";
                    case "hour":
                        return "floor(extract(epoch FROM (" + end + ") - (" + start + ")) / 3600)::int";
                    case "minute":
                        return "floor(extract(epoch FROM (" + end + ") - (" + start + ")) / 60)::int";
                    case "second":
                        return "floor(extract(epoch FROM (" + end + ") - (" + start + ")))::int";
                    default:
                        return "floor(extract(epoch FROM (" + end + ") - (" + start + ")) * 1000)::bigint";
                }
            }
        }
    }
}
