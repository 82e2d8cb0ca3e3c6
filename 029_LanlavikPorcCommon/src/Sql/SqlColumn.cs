using System.Data;

namespace Lanlavik.Porc.Common.Sql
{
    /// <summary>
    /// Column of a SQL Server table type, as read by <see cref="POSqlHelper.GetTypeTableDefinition"/>
    /// </summary>
    public class SqlColumn
    {
        /// <summary>Column name</summary>
        public string Name { get; set; }

        /// <summary>SQL data type</summary>
        public SqlDbType DataType { get; set; }

        /// <summary>Maximum length (characters for n-types, bytes otherwise, -1 for max)</summary>
        public int MaxLength { get; set; }

        /// <summary>Scale</summary>
        public byte Scale { get; set; }

        /// <summary>Precision</summary>
        public byte Precision { get; set; }

        /// <summary>True when the column accepts null</summary>
        public bool IsNullable { get; set; }

        /// <summary>True for an identity column</summary>
        public bool IsAutoIncrement { get; set; }
    }
}
