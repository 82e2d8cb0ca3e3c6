using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.PorcClient;
using Microsoft.SqlServer.Server;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    [Collection(PorcServicesCollection.Name)]
    public class BreedingServerTests
    {
        // No server listens on this local port: the duplicate-code query the service runs after its rule fails at once.
        private const string UnreachableServer = "Data Source=tcp:127.0.0.1,1;Initial Catalog=PO;User ID=u;Password=p;Connect Timeout=1;Pooling=false";

        // A piglet mortality cause entered without its code is refused by the service's rule, on the code field, and is not added.
        [Fact]
        public void ACauseWithoutCodeIsRefused()
        {
            BusinessResult result;
            using (new PorcServices(typeof(PigletMortalityService)))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(UnreachableServer)))
            {
                // the calling client's domain, as the service reads it from its context
                ServiceContextBase.SetCurrentContext("net.pipe", new ClientContext { ClientId = "C1", DomainId = 3 });
                try
                {
                    IPigletMortalityService service = ServiceProviderHelper<IPigletMortalityService>.Instance;
                    result = service.AddPigletMortalities(Guid.NewGuid(), new List<PigletMortality> { new PigletMortality { Id = Guid.NewGuid(), Code = " ", Name = "Crushed" } });
                }
                finally
                {
                    ServiceContextBase.NonWcfContext = null;
                }
            }

            Assert.False(result.IsSuccess);
            BusinessViolation refusal = Assert.Single(result.AllErrors(), error => error.ErrorKind == BusinessErrorKindsCore.PigletMortalityCodeMandatory);
            Assert.Equal("Code", refusal.PropertyName);
        }

        // The sows of a batch result go to SQL Server as one [PO].[TypeTableSowParity] table: the domain on every row, the parity
        // as a small int, an unknown value left NULL; no sow sends no table.
        [Fact]
        public void BatchResultSowsBecomeATableTypeParameter()
        {
            var sow = new BatchesFollowUpSowParity { SowId = Guid.NewGuid(), AdditionalNo = "FR123", Parity = 3, ToCull = true };

            var parameter = BatchesFollowUpDal.CreateTableBatchesFollowupSowParitySqlParameter(7, new List<BatchesFollowUpSowParity> { sow }, "tableIds");

            Assert.Equal("@tableIds", parameter.ParameterName);
            Assert.Equal(SqlDbType.Structured, parameter.SqlDbType);
            Assert.Equal("[PO].[TypeTableSowParity]", parameter.TypeName);
            SqlDataRecord row = Assert.Single(Assert.IsType<List<SqlDataRecord>>(parameter.Value));
            Assert.Equal(7, row.GetInt32(0));
            Assert.Equal(sow.SowId, row.GetGuid(1));
            Assert.True(row.IsDBNull(2));
            Assert.Equal("FR123", row.GetString(3));
            Assert.Equal((short)3, row.GetInt16(7));
            Assert.True(row.GetBoolean(9));
            Assert.Null(BatchesFollowUpDal.CreateTableBatchesFollowupSowParitySqlParameter(7, new List<BatchesFollowUpSowParity>(), "@tableIds").Value);
        }

        // The sows of a period result go to SQL Server as one [PO].[TypeTableLivestock] table: the domain, the unit and the
        // breeder on every row, the entry nature as its one-letter stored code; no sow sends no table.
        [Fact]
        public void PeriodResultSowsBecomeATableTypeParameter()
        {
            var sow = new SowPeriodResult { ProductionUnitId = Guid.NewGuid(), BreederId = Guid.NewGuid(), EntryNature = BreedingEventNature.EntryTransfer };

            var parameter = PeriodResultDal.CreateTableIdSowPeriodResultSqlParameter(7, new List<SowPeriodResult> { sow }, "tableIds");

            Assert.Equal("@tableIds", parameter.ParameterName);
            Assert.Equal(SqlDbType.Structured, parameter.SqlDbType);
            Assert.Equal("[PO].[TypeTableLivestock]", parameter.TypeName);
            SqlDataRecord row = Assert.Single(Assert.IsType<List<SqlDataRecord>>(parameter.Value));
            Assert.Equal(7, row.GetInt32(0));
            Assert.Equal(sow.ProductionUnitId, row.GetGuid(1));
            Assert.Equal(sow.BreederId, row.GetGuid(2));
            Assert.Equal("B", row.GetString(3));
            Assert.Null(PeriodResultDal.CreateTableIdSowPeriodResultSqlParameter(7, new List<SowPeriodResult>(), "@tableIds").Value);
        }

        // A sow sheet's event remarks go to SQL Server each in the column of its kind, as RemarkDal reads them back: a
        // yes/no remark as a bit (true only for Yes), a list remark as its list value id, a simple remark (its row is its
        // value) with no value column.
        [Fact]
        public void SowSheetRemarksGoInTheColumnOfTheirKind()
        {
            Guid eventId = Guid.NewGuid(), listValueId = Guid.NewGuid();
            var values = new List<RemarkValue>
            {
                new RemarkValue { RemarkId = Guid.NewGuid(), ValueKind = RemarkKind.Boolean, Value = RemarkBooleanListValue.Yes },
                new RemarkValue { RemarkId = Guid.NewGuid(), ValueKind = RemarkKind.List, Value = listValueId },
                new RemarkValue { RemarkId = Guid.NewGuid(), ValueKind = RemarkKind.Simple, Value = true },
            };
            MethodInfo create = typeof(SowSheetDal).GetMethod("CreateBreedingEventRemarkValueTableParameter", BindingFlags.NonPublic | BindingFlags.Static);

            var parameter = (System.Data.SqlClient.SqlParameter)create.Invoke(null, new object[] { 7, new Dictionary<Guid, List<RemarkValue>> { { eventId, values } }, "@remarks" });

            List<SqlDataRecord> rows = Assert.IsType<List<SqlDataRecord>>(parameter.Value);
            Assert.Equal(3, rows.Count);
            Assert.All(rows, row => Assert.Equal(eventId, row.GetGuid(1)));
            Assert.True(rows[0].GetBoolean(4));
            Assert.True(rows[0].IsDBNull(3));
            Assert.Equal(listValueId, rows[1].GetGuid(3));
            Assert.True(rows[1].IsDBNull(4));
            Assert.True(Enumerable.Range(3, 6).All(rows[2].IsDBNull));
        }

        // The last-information list picks, per breeding kind, the row of the event kind the SQL returned for it: the
        // covering, the heat (shown with heat management), the input and the scanning (both shown with covering input)
        // rows are four distinct rows, none taken twice.
        [Fact]
        public void LastInformationKindsTakeDistinctRows()
        {
            var rows = new[] { LastEventKind.Covering, LastEventKind.Heat, LastEventKind.Entry, LastEventKind.Ultrasonography }
                .Select(kind => new BreedingLastInformation { EventKind = kind }).ToList();
            MethodInfo get = typeof(BreedingResultService).GetMethod("GetBreedingLastInformation", BindingFlags.NonPublic | BindingFlags.Static);

            var picked = new[] { BreedingEventKind.Covering, BreedingEventKind.WeaningWithoutCovering, BreedingEventKind.WeaningFirstCoveringInterval, BreedingEventKind.CoveringWithoutFarrowing }
                .Select(kind => get.Invoke(null, new object[] { rows, kind })).ToList();

            Assert.Equal(rows, picked);
        }

        // The weaning ("Sevrage") and farrowing batch ("BandeMiseBas") entries are rows of their own: they take neither the
        // farrowing nor the effective weaning row, so no row of the list is shown twice.
        [Fact]
        public void LastInformationWeanedAndFarrowingBatchEntriesTakeNoFarrowingOrWeaningRow()
        {
            var rows = new[] { LastEventKind.Farrowing, LastEventKind.Weaning }
                .Select(kind => new BreedingLastInformation { EventKind = kind }).ToList();
            MethodInfo get = typeof(BreedingResultService).GetMethod("GetBreedingLastInformation", BindingFlags.NonPublic | BindingFlags.Static);

            var picked = new[] { BreedingEventKind.Weaned, BreedingEventKind.AdjustedTurnover }
                .Select(kind => (BreedingLastInformation)get.Invoke(null, new object[] { rows, kind })).ToList();

            Assert.Equal(new[] { LastEventKind.Weaned, LastEventKind.AdjustedTurnover }, picked.Select(item => item.EventKind).ToArray());
            Assert.DoesNotContain(picked, rows.Contains);
        }
    }
}
