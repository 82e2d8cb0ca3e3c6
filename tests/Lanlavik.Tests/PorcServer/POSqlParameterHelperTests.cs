using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Porc.Common;
using Microsoft.SqlServer.Server;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    public class POSqlParameterHelperTests
    {
        // The table-valued parameters the PO DAL sends with its T-SQL: one row per id (domain first), "@" added once, no row list for no id.
        [Theory]
        [InlineData("ids", 2)]
        [InlineData("@ids", 0)]
        public void IdsBecomeATableTypeParameter(string name, int count)
        {
            List<Guid> ids = Enumerable.Range(1, count).Select(i => new Guid(i, 0, 0, new byte[8])).ToList();

            var parameter = POSqlParameterHelper.CreateTableIdSqlParameter(7, ids, name);

            Assert.Equal("@ids", parameter.ParameterName);
            Assert.Equal(SqlDbType.Structured, parameter.SqlDbType);
            Assert.Equal("[PO].[TypeTableId]", parameter.TypeName);
            if (count == 0)
            {
                Assert.Null(parameter.Value);
                return;
            }
            var rows = Assert.IsType<List<SqlDataRecord>>(parameter.Value);
            Assert.Equal(ids, rows.Select(row => row.GetGuid(1)));
            Assert.All(rows, row => Assert.Equal(7, row.GetInt32(0)));
        }
    }
}
