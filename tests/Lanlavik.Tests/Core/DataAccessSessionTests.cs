/*
 * Checks the transaction rules of the data access sessions. Each session opens an ambient
 * transaction, and a volatile Resource enlisted in it records whether the transaction committed or
 * rolled back. The transaction commits only when Complete is called and the BusinessResult holds
 * no error. SQL failures against a server that cannot be reached go into the result as
 * SqlBusinessViolation, and a session's own exception handler can replace that default violation.
 * DataAccessViolation reads the SQL error number and message into a kind, a constraint, a table
 * and a column.
 */
using System;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Xunit;

namespace Lanlavik.Tests.Core
{
    public class DataAccessSessionTests
    {
        /// <summary>
        /// No server listens on this local port, so opening a connection fails at once.
        /// </summary>
        private const string UnreachableServer = "Data Source=tcp:127.0.0.1,1;Initial Catalog=PO;User ID=u;Password=p;Connect Timeout=1;Pooling=false";

        /// <summary>
        /// Rows: no error and completed commits; an error in the result rolls back even though
        /// Complete was called; not completing rolls back.
        /// </summary>
        [Theory]
        [InlineData(false, true, true)]
        [InlineData(true, true, false)]
        [InlineData(false, false, false)]
        public void SessionCommitsOnlyWhenCompletedWithoutError(bool addError, bool complete, bool committed)
        {
            var br = new BusinessResult();
            var resource = new Resource();
            using (var session = new DataAccessInternalSession(br))
            {
                // This relies on the session having set an ambient transaction.
                // Transaction.Current would otherwise be null here.
                Transaction.Current.EnlistVolatile(resource, EnlistmentOptions.None);
                if (addError)
                {
                    br.AddError(1, "Failed");
                }
                if (complete)
                {
                    session.Complete();
                }
            }

            // Exactly one outcome is expected, so the two flags must be opposites.
            Assert.Equal(committed, resource.Committed);
            Assert.Equal(!committed, resource.RolledBack);
        }

        [Fact]
        public void ASqlFailureGoesIntoTheSessionResult()
        {
            var br = new BusinessResult();
            var resource = new Resource();
            // The rule sends every connection the session opens to the unreachable server, so both
            // commands below fail when they open.
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(UnreachableServer)))
            using (var session = new Lanlavik.Progiciel.Data.SqlClient.DataAccessSession(br))
            {
                Transaction.Current.EnlistVolatile(resource, EnlistmentOptions.None);
                using (DataAccessCommand cmd = session.CreateSqlCommand("SELECT Id FROM PO.Farm WHERE Id = @id"))
                {
                    cmd.SetParam("id", Guid.NewGuid());
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // A failed reader behaves as an empty one instead of throwing.
                        Assert.False(reader.Read());
                    }
                    Assert.Null(cmd.ExecuteScalar().CommandResult);
                }
                // Complete is called, yet the resource still rolls back because the failures put
                // errors into br.
                session.Complete();
            }

            Assert.False(br.IsSuccess);
            // IsSuccess being false proves at least one violation, so this check cannot pass on an
            // empty list.
            Assert.All(br.Violations, v => Assert.IsType<SqlBusinessViolation>(v));
            Assert.True(resource.RolledBack);
        }

        [Fact]
        public void TheSessionHandlerReplacesTheDefaultViolation()
        {
            var br = new BusinessResult();
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(UnreachableServer)))
            using (var session = new HandledSession(br))
            using (DataAccessCommand cmd = session.CreateSqlCommand("DELETE FROM PO.Farm"))
            {
                // A failed non-query reports -1.
                Assert.Equal(-1, cmd.ExecuteNonQuery().CommandResult);
            }

            // Single shows the handler's violation, kind 42, was recorded and the default SQL
            // violation was not added beside it.
            Assert.Equal(42, Assert.Single(br.Violations).ErrorKind);
        }

        /// <summary>
        /// The 547 message gives the constraint, table and column from its quoted parts. The 2627
        /// message names no column, so that stays null. Number 8134 is Unknown with nothing parsed.
        /// </summary>
        [Theory]
        [InlineData(547, "The DELETE statement conflicted with the REFERENCE constraint \"FK_Sow_Farm\". The conflict occurred in database \"PO\", table \"PO.Sow\", column 'FarmId'.", SqlExceptionKind.ReferentialIntegrity, "FK_Sow_Farm", "PO.Sow", "FarmId")]
        [InlineData(2627, "Violation of UNIQUE KEY constraint 'UQ_Farm_Code'. Cannot insert duplicate key in object 'PO.Farm'.", SqlExceptionKind.UniquenessConstraint, "UQ_Farm_Code", "PO.Farm", null)]
        [InlineData(8134, "Divide by zero error encountered.", SqlExceptionKind.Unknown, null, null, null)]
        public void SqlErrorsAreReadIntoViolations(int number, string message, SqlExceptionKind kind, string constraint, string table, string column)
        {
            var violation = new DataAccessViolation(number, message);

            Assert.Equal(kind, violation.Kind);
            Assert.Equal(constraint, violation.ConstraintName);
            Assert.Equal(table, violation.TableName);
            Assert.Equal(column, violation.ColumnName);
        }

        private class HandledSession : DataAccessSessionBase
        {
            /// <summary>
            /// With Required, the session joins an ambient transaction if one exists and otherwise
            /// creates one.
            /// </summary>
            public HandledSession(BusinessResult br)
                : base(null, TransactionScopeOption.Required, br)
            {
            }

            protected override DataAccessExceptionHandlerBase CreateExceptionHandler()
            {
                return new Handler();
            }
        }

        private class Handler : DataAccessExceptionHandlerBase
        {
            /// <summary>
            /// Records error 42 for any SQL failure. The test expects this in place of the default
            /// violation.
            /// </summary>
            public override bool OnAnalyze(DataAccessViolation violation, BusinessResult br)
            {
                br.AddError(42, "Database unreachable");
                return true;
            }
        }

        /// <summary>
        /// A volatile enlistment that votes prepared and records which outcome the transaction
        /// reached.
        /// </summary>
        private class Resource : IEnlistmentNotification
        {
            public bool Committed { get; private set; }

            public bool RolledBack { get; private set; }

            public void Prepare(PreparingEnlistment preparingEnlistment)
            {
                // Voting prepared lets a completed session commit. Any other vote would roll back
                // every case.
                preparingEnlistment.Prepared();
            }

            public void Commit(Enlistment enlistment)
            {
                Committed = true;
                enlistment.Done();
            }

            public void Rollback(Enlistment enlistment)
            {
                RolledBack = true;
                enlistment.Done();
            }

            public void InDoubt(Enlistment enlistment)
            {
                // The in-doubt outcome sets neither flag.
                enlistment.Done();
            }
        }
    }
}
