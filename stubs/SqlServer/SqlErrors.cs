// Stand-in for SQL Server's errors: a PostgreSQL error (or a failed connection) becomes the SqlException that SQL
// Server gives for the same fault (its error number), so the code's own SqlException handling reads it as it is.
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Npgsql;

namespace Lanlavik.SqlServer.PostgreSql
{
    internal static class SqlErrors
    {
        /// <summary>SQL Server's error number for a PostgreSQL SQLSTATE.</summary>
        private static int Number(string sqlState)
        {
            switch (sqlState)
            {
                case "23505": return 2627;  // unique key violation
                case "23503": return 547;   // foreign key conflict
                case "23502": return 515;   // null into a not null column
                case "40P01": return 1205;  // deadlock victim
                case "42P01": return 208;   // invalid object name
                case "42703": return 207;   // invalid column name
                case "42P04": return 1801;  // database already exists
                case "3D000": return 4060;  // cannot open database
                case "28P01": return 18456; // login failed
                case "57014": return -2;    // time out
                default: return 50000;
            }
        }

        public static Exception ToSqlException(Exception exception)
        {
            var postgres = exception as PostgresException;
            int number = postgres != null ? Number(postgres.SqlState) : exception is TimeoutException || exception.InnerException is TimeoutException ? -2 : 53;
            byte errorClass = (byte)(postgres != null ? 16 : 20);
            ConstructorInfo errorConstructor = typeof(SqlError).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(c => c.GetParameters().Length == 8 && c.GetParameters()[7].ParameterType == typeof(Exception));
            var error = (SqlError)errorConstructor.Invoke(new object[] { number, (byte)0, errorClass, "PostgreSQL", exception.Message, string.Empty, 0, exception });
            var errors = (SqlErrorCollection)Activator.CreateInstance(typeof(SqlErrorCollection), true);
            typeof(SqlErrorCollection).GetMethod("Add", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(errors, new object[] { error });
            MethodInfo create = typeof(SqlException).GetMethods(BindingFlags.NonPublic | BindingFlags.Static)
                .First(m => m.Name == "CreateException" && m.GetParameters().Length == 2);
            return (SqlException)create.Invoke(null, new object[] { errors, string.Empty });
        }
    }
}
