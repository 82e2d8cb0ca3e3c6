/*
 * Reads the column layout of a SQL Server user-defined table type from the system catalog and
 * returns it as a list of SqlColumn objects, one per column in column_id order.
 * GetTypeTableDefinition runs the catalog query and maps each row, calling the private Convert to
 * turn the catalog type name into a SqlDbType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Porc.Common.Sql
{
    /// <summary>
    /// Sql helper
    /// </summary>
    public static class POSqlHelper
    {
        #region Methods

        /// <summary>
        /// Get the schema and structure of a user-defined table-type.
        /// </summary>
        /// <param name="schema">type table schema</param>
        /// <param name="typeTableName">type table name</param>
        /// <returns>list of column</returns>
        /// <since>3.0.0</since>
        public static BusinessResult<List<SqlColumn>> GetTypeTableDefinition(string schema, string typeTableName)
        {
            var result = new BusinessResult<List<SqlColumn>>();
            // Value starts as an empty list, so an unknown schema or type name yields an empty
            // list rather than null. The list also stays in place if the query fails.
            result.Value = new List<SqlColumn>();

            using (var session = new PODataAccessSession(result))
            {
                // sys.columns reports max_length in bytes, and nchar and nvarchar use two bytes
                // per character, so the CASE halves them to characters: nvarchar(50) is stored as
                // 100 and returned as 50. The first branch keeps -1, the marker for max types,
                // because integer division would turn it into 0. The join on TY.system_type_id =
                // TY.user_type_id keeps only the built-in type row, so a column of an alias type
                // such as sysname reports its base name, nvarchar.
                using (var cmd = session.CreateSqlCommand(
                @"                    
                    SELECT S.name AS schema_name
                         , T.name AS table_name
                         , C.name AS column_name
                         , C.column_id
                         , C.is_nullable, C.is_identity, c.Scale, c.Precision
                         , TY.name AS data_type_name
                         , CASE WHEN C.max_length = -1 THEN C.max_length
                               WHEN TY.name IN ('nchar', 'nvarchar') THEN C.max_length / 2 
                               ELSE C.max_length 
                           END AS max_length
                    FROM sys.schemas AS S
                        INNER JOIN sys.table_types AS T
                            ON S.schema_id = T.schema_id
                        INNER JOIN  sys.columns AS C
                            ON C.object_id = T.type_table_object_id
                        INNER JOIN  sys.types AS TY
                            ON TY.system_type_id = C.system_type_id
                            AND TY.system_type_id = TY.user_type_id
                    WHERE S.name = @schema
                        AND T.name = @tableName
                    ORDER BY C.column_id"))
                {
                    // Both names are compared by equality in the WHERE clause, so case sensitivity
                    // follows the database collation.
                    cmd.SetParam("schema", schema);
                    cmd.SetParam("tableName", typeTableName);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Rows are mapped only when execution left the result successful.
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                var sqlColumn = new SqlColumn();
                                sqlColumn.Name = reader.GetStringValue("column_name");
                                sqlColumn.DataType = Convert(reader.GetStringValue("data_type_name"));
                                sqlColumn.MaxLength = reader.GetValue<int>("max_length");
                                // Scale and Precision are tinyint columns in sys.columns, hence
                                // the byte reads; is_nullable and is_identity are bit columns read
                                // as bool.
                                sqlColumn.Scale = reader.GetValue<byte>("Scale");
                                sqlColumn.Precision = reader.GetValue<byte>("Precision");
                                sqlColumn.IsNullable = reader.GetValue<bool>("is_nullable");
                                sqlColumn.IsAutoIncrement = reader.GetValue<bool>("is_identity");

                                result.Value.Add(sqlColumn);
                            }
                        }
                    }
                }

                // Complete is called here without checking result.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// generate SQL Data type from type name.
        /// </summary>
        /// <param name="typeName">Type name</param>
        /// <returns>SQL Data type</returns>
        private static SqlDbType Convert(string typeName)
        {
            // Each test is an exact, case-sensitive string equality, so only the lower-case names
            // stored by sys.types match. For example, "NVARCHAR" would fall through to the Int
            // fallback at the end.
            if (typeName == "bit")
            {
                return SqlDbType.Bit;
            }
            if (typeName == "tinyint")
            {
                return SqlDbType.TinyInt;
            }
            if (typeName == "smallint")
            {
                return SqlDbType.SmallInt;
            }

            if (typeName == "int")
            {
                return SqlDbType.Int;
            }
            if (typeName == "bigint")
            {
                return SqlDbType.BigInt;
            }
            if (typeName == "char")
            {
                return SqlDbType.Char;
            }
            if (typeName == "nchar")
            {
                return SqlDbType.NChar;
            }
            if (typeName == "varchar")
            {
                return SqlDbType.VarChar;
            }
            if (typeName == "nvarchar")
            {
                return SqlDbType.NVarChar;
            }
            if (typeName == "binary")
            {
                return SqlDbType.Binary;
            }
            if (typeName == "date")
            {
                return SqlDbType.Date;
            }
            if (typeName == "datetime")
            {
                return SqlDbType.DateTime;
            }
            if (typeName == "datetime2")
            {
                return SqlDbType.DateTime2;
            }
            if (typeName == "datetimeoffset")
            {
                return SqlDbType.DateTimeOffset;
            }
            if (typeName == "decimal")
            {
                return SqlDbType.Decimal;
            }
            // SqlDbType has no numeric member, so numeric maps to Decimal just like decimal.
            if (typeName == "numeric")
            {
                return SqlDbType.Decimal;
            }
            if (typeName == "image")
            {
                return SqlDbType.Image;
            }
            if (typeName == "money")
            {
                return SqlDbType.Money;
            }
            if (typeName == "ntext")
            {
                return SqlDbType.NText;
            }
            if (typeName == "real")
            {
                return SqlDbType.Real;
            }
            if (typeName == "smalldatetime")
            {
                return SqlDbType.SmallDateTime;
            }
            if (typeName == "smallmoney")
            {
                return SqlDbType.SmallMoney;
            }
            if (typeName == "structured")
            {
                return SqlDbType.Structured;
            }
            if (typeName == "text")
            {
                return SqlDbType.Text;
            }
            if (typeName == "time")
            {
                return SqlDbType.Time;
            }
            if (typeName == "timestamp")
            {
                return SqlDbType.Timestamp;
            }
            if (typeName == "udt")
            {
                return SqlDbType.Udt;
            }
            if (typeName == "uniqueidentifier")
            {
                return SqlDbType.UniqueIdentifier;
            }
            if (typeName == "varbinary")
            {
                return SqlDbType.VarBinary;
            }
            if (typeName == "variant")
            {
                return SqlDbType.Variant;
            }
            if (typeName == "xml")
            {
                return SqlDbType.Xml;
            }

            // The order of the tests does not matter, since each one is an exact equality on a
            // distinct name.
            if (typeName == "float")
            {
                return SqlDbType.Float;
            }

            // Any name not listed above, such as sql_variant or hierarchyid, is returned as
            // Int.
            return SqlDbType.Int;
        }
        #endregion Methods
    }
}
