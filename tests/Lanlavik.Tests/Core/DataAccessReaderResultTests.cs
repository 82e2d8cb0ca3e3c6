/*
 * Checks the typed getters of DataAccessReaderResult over a one-row DataTable reader. It covers
 * columns holding DBNull, conversion of stored values to the type asked for, and a result built on
 * a null reader, as after a failed command.
 */
using System;
using System.Data;
using Lanlavik.Data.SqlClient;
using Xunit;

namespace Lanlavik.Tests.Core
{
    public class DataAccessReaderResultTests
    {
        private enum Mode
        {
            Off = 0,
            On = 1,
        }

        /// <summary>
        /// Builds a Guid, string and int table with one row and wraps its reader. It then advances
        /// onto that row, so callers start on it and a further Read returns false.
        /// </summary>
        private static DataAccessReaderResult Read(object id, object name, object count)
        {
            var table = new DataTable();
            table.Columns.Add("Id", typeof(Guid));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Count", typeof(int));
            table.Rows.Add(id, name, count);
            var result = new DataAccessReaderResult(table.CreateDataReader());
            Assert.True(result.Read());
            return result;
        }

        [Fact]
        public void NullColumnsReadAsNull()
        {
            using (DataAccessReaderResult row = Read(DBNull.Value, DBNull.Value, DBNull.Value))
            {
                Assert.Null(row.GetStringValue("Name"));
                Assert.Null(row.GetNullableValue<Guid>("Id"));
                Assert.Null(row.GetNullableValue<short>("Count"));
                // A non-nullable GetValue throws on DBNull, while GetGuidValue gives Guid.Empty.
                // The overload with a default returns 7.
                Assert.Throws<InvalidCastException>(() => row.GetValue<int>("Count"));
                Assert.Equal(Guid.Empty, row.GetGuidValue("Id"));
                Assert.Equal(7, row.GetValue("Count", 7));
                // This is the extension on the inner Reader, which falls back to the given default
                // true for DBNull.
                Assert.True(row.Reader.GetValue("Count", true));
                Assert.False(row.Read());
            }
        }

        [Fact]
        public void ValuesAreConvertedToTheTypeAsked()
        {
            Guid id = Guid.NewGuid();
            using (DataAccessReaderResult row = Read(id, "Sow", 1))
            {
                Assert.Equal(id, row.GetGuidValue("Id"));
                Assert.Equal("Sow", row.GetStringValue("Name"));
                // The stored int 1 comes back as short 1, long 1, Mode.On (numeric value 1) and
                // the string "1".
                Assert.Equal((short)1, row.GetNullableValue<short>("Count"));
                Assert.Equal(1L, row.GetValue<long>("Count"));
                Assert.Equal(Mode.On, row.GetValue<Mode>("Count"));
                Assert.Equal("1", row.GetStringValue("Count"));
            }
        }

        [Fact]
        public void AFailedCommandReadsNoRow()
        {
            // A null reader reports itself closed, and Read and NextResult return false without
            // throwing.
            using (var result = new DataAccessReaderResult(null))
            {
                Assert.True(result.IsClosed);
                Assert.False(result.Read());
                Assert.False(result.NextResult());
            }
        }
    }
}
