using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    public class PODataAccessExceptionHandlerTests
    {
        // SQL errors seen by the PO session: a broken foreign key gets its own message with the constraint, any other error the generic one.
        [Theory]
        [InlineData(547, "The DELETE statement conflicted with the REFERENCE constraint \"FK_Sow_Batch\".", "Common.Messages.DatabaseForeignKeyError")]
        [InlineData(2627, "Violation of PRIMARY KEY constraint 'PK_Sow'. Cannot insert duplicate key in object 'PO.Sow'.", "Common.Messages.DatabaseUnknownError")]
        public void ViolationsBecomeBusinessErrors(int number, string message, string expectedKey)
        {
            var result = new BusinessResult();

            bool handled = new PODataAccessExceptionHandler().OnAnalyze(new DataAccessViolation(number, message), result);

            Assert.True(handled);
            BusinessViolation error = Assert.Single(result.AllErrors());
            Assert.Equal(expectedKey, error.MessageKey);
            Assert.Equal(number == 547 ? BusinessErrorKindsCommon.ForeignKeyError : BusinessErrorKindsCommon.OtherSqlErrors, error.ErrorKind);
        }
    }
}
