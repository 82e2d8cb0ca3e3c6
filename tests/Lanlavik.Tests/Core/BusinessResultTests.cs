/*
 * Checks how BusinessResult gathers violations. Merging carries the inner violations, and only
 * Error-level ones make the result fail. Merging null or the result itself adds nothing. An error
 * aimed at a property records that property's name and formats its message. Error kind ids and
 * names map both ways. A paginated result holding a SQL violation survives a
 * DataContractSerializer round trip with its value, next key and violation types.
 */
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Xunit;

namespace Lanlavik.Tests.Core
{
    public class BusinessResultTests
    {
        /// <summary>
        /// A Warning or Information violation still counts in HasViolations but leaves IsSuccess
        /// true. Only the Error row expects failure.
        /// </summary>
        [Theory]
        [InlineData(BusinessViolationLevel.Error, false)]
        [InlineData(BusinessViolationLevel.Warning, true)]
        [InlineData(BusinessViolationLevel.Information, true)]
        public void MergeCarriesViolationsAndOnlyErrorsFail(BusinessViolationLevel level, bool success)
        {
            var inner = new BusinessResult<int> { Value = 1 };
            // The first argument is the error kind, read back below as ErrorKind 7.
            inner.Violations.Add(7, level, "Some.Message");
            var outer = new BusinessResult();
            outer.Merge(inner);

            Assert.Equal(success, outer.IsSuccess);
            Assert.True(outer.HasViolations());
            Assert.Equal(7, Assert.Single(outer.Violations).ErrorKind);
        }

        [Fact]
        public void MergingNullOrItselfAddsNothing()
        {
            var result = new BusinessResult();
            result.AddWarning(1, "W");
            // The self-merge must not duplicate the one warning, so Single still holds after both
            // calls.
            result.Merge(result);
            result.Merge(null);

            Assert.Single(result.Violations);
            Assert.True(result.IsSuccess);
        }

        [Fact]
        public void ErrorOnAPropertyNamesThePropertyAndFormatsTheMessage()
        {
            var entity = new Entity();
            var result = new PaginatedBusinessResult<int?, string>();
            // The lambda gives the property name "Code", and "X1" fills the {0} placeholder of the
            // format.
            BusinessViolation violation = result.AddError(() => entity.Code, 3, "Code {0} is taken", "X1");

            Assert.False(result.IsSuccess);
            Assert.Equal("Code", violation.PropertyName);
            Assert.Equal("Code X1 is taken", violation.Message);
            // With a single violation, the joined text is just that one message.
            Assert.Equal("Code X1 is taken", result.GetAllViolationMessages());
        }

        [Fact]
        public void ErrorIdsAreNamedBothWays()
        {
            int id = BusinessErrorKinds.DatabaseRef.SqlExecutionError;
            string name = BusinessErrorKinds.GetNameOfId(id);

            Assert.Equal("BusinessErrorKinds.DatabaseRef.SqlExecutionError", name);
            Assert.Equal(id, BusinessErrorKinds.GetIdOfName(name));
            // An unknown name gives BusinessErrorKinds.Empty rather than throwing.
            Assert.Equal(BusinessErrorKinds.Empty, BusinessErrorKinds.GetIdOfName("No.Such.Name"));
        }

        [Fact]
        public void AResultCrossesTheServiceBoundaryWithItsViolations()
        {
            var result = new PaginatedBusinessResult<int?, int> { Value = 5, NextKey = 9 };
            result.AddWarning(2, "Late");
            // SQL error 547 with this foreign-key text yields the constraint name FK_A, which is
            // checked after the round trip.
            result.Add(new SqlBusinessViolation(new DataAccessViolation(547, "conflicted with the FOREIGN KEY constraint \"FK_A\"")));

            // The serializer is built from the runtime type. The derived SqlBusinessViolation must
            // come back as its own type, not as the base violation.
            var serializer = new DataContractSerializer(result.GetType());
            var stream = new MemoryStream();
            serializer.WriteObject(stream, result);
            stream.Position = 0;
            var copy = (PaginatedBusinessResult<int?, int>)serializer.ReadObject(stream);

            // The warning alone would keep success, as the merge tests show, so the failure here
            // comes from the SQL violation.
            Assert.False(copy.IsSuccess);
            Assert.Equal(5, copy.Value);
            Assert.Equal(9, copy.NextKey);
            Assert.Equal("Late", copy.Violations[0].Message);
            Assert.Equal("FK_A", Assert.IsType<SqlBusinessViolation>(copy.Violations[1]).ConstraintName);
        }

        private class Entity
        {
            public string Code { get; set; }
        }
    }
}
