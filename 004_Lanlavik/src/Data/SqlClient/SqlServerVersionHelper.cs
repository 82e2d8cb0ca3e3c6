using System;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// SQL Server versions: the known product versions and their labels.
    /// </summary>
    public static class SqlServerVersionHelper
    {
        /// <summary>SQL Server 2008 R2 (10.50).</summary>
        public static readonly Version Sql2008R2 = new Version(10, 50);

        /// <summary>
        /// The label of a SQL Server product version (for example "SQL Server 2008 R2" for 10.50); the version
        /// itself when it is not known; empty without version.
        /// </summary>
        public static string GetSqlServerVersionLabel(Version version)
        {
            if (version == null)
            {
                return string.Empty;
            }
            switch (version.Major)
            {
                case 8: return "SQL Server 2000";
                case 9: return "SQL Server 2005";
                case 10: return version.Minor >= 50 ? "SQL Server 2008 R2" : "SQL Server 2008";
                case 11: return "SQL Server 2012";
                case 12: return "SQL Server 2014";
                case 13: return "SQL Server 2016";
                case 14: return "SQL Server 2017";
                case 15: return "SQL Server 2019";
                case 16: return "SQL Server 2022";
                default: return "SQL Server " + version;
            }
        }
    }
}
