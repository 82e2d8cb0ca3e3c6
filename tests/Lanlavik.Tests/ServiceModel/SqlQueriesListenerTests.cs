using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Xunit;

namespace Lanlavik.Tests.ServiceModel
{
    public class SqlQueriesListenerTests
    {
        // A command on a loopback port nothing listens on fails at once: its error goes into the result
        // and the executed query is still reported.
        private static void RunFailingCommand(string text)
        {
            using (var connection = new SqlConnection("Data Source=127.0.0.1,1;Connect Timeout=1;Integrated Security=false;User ID=u;Password=p"))
            using (var command = new SqlCommand(text, connection))
            {
                var br = new BusinessResult();
                new DataAccessCommand(command, br, null).ExecuteNonQuery();
                Assert.True(br.HasViolations());
            }
        }

        [Fact]
        public void Collects_the_queries_run_between_start_and_stop()
        {
            var listener = new SqlQueriesListenerForCurrentOperation();
            listener.StartCollectingSqlQueries();
            RunFailingCommand("SELECT 1");
            listener.StopCollectingSqlQueries();
            RunFailingCommand("SELECT 2");

            Assert.Single(listener.SqlQueries);
            Assert.Equal("SELECT 1", listener.SqlQueries[0].CommandText);
        }
    }
}
