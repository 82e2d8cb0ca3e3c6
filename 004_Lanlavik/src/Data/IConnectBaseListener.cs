using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// A tracer of the SQL connections, registered by <see cref="ConnectBase.RegisterSqlConnectionTracer"/>:
    /// told when a traced connection opens and closes.
    /// </summary>
    public interface IConnectBaseListener
    {
        /// <summary>
        /// Gets whether the connection that just opened is to be traced.
        /// </summary>
        bool HasToTraceConnection(object sqlConnection);

        /// <summary>
        /// A trace starts on a connection that opened: its server session id, the trace id and its connection.
        /// </summary>
        void OnStartTrace(int sid, int pendingTraceId, WeakReference<ConnectBase> connectBaseWeakRef);

        /// <summary>
        /// The trace of a connection that closed stops.
        /// </summary>
        void OnStopTrace(SqlTrace sqlTraceInfos);
    }
}
