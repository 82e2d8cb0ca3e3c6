/*
 * Collects the SqlQuery of every DataAccessCommand.SqlCommandExecuted event raised between
 * StartCollectingSqlQueries and StopCollectingSqlQueries into one collection. The event is reached
 * through the type, so until Stop is called, the handler stays subscribed and keeps adding.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Classe dédiée au tracing
    /// </summary>
    internal class SqlQueriesListenerForCurrentOperation
    {
        #region Accessor

        internal Collection<SqlQuery> SqlQueries
        {
            get
            {
                return _sqlQueries;
            }
        }

        #endregion

        #region Methods

        public void StartCollectingSqlQueries()
        {
            // Calling Start twice subscribes twice, so each query is then added twice.
            DataAccessCommand.SqlCommandExecuted += DataAccessCommand_SqlCommandExecuted;
        }

        public void StopCollectingSqlQueries()
        {
            DataAccessCommand.SqlCommandExecuted -= DataAccessCommand_SqlCommandExecuted;
        }


        private void DataAccessCommand_SqlCommandExecuted(object sender, SqlCommandExecutedEventArgs e)
        {
            SqlQueries.Add(e.SqlQuery);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Never cleared here, so queries accumulate across start and stop cycles.
        /// </summary>
        internal Collection<SqlQuery> _sqlQueries = new Collection<SqlQuery>();

        #endregion
    }
}
