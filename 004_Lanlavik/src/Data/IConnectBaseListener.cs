using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Listener registered on <see cref="ConnectBase"/> (<see cref="ConnectBase.RegisterSqlConnectionTracer"/>)
    /// that tells which connections are traced and receives the start and the end of their traces.
    /// </summary>
    public interface IConnectBaseListener
    {
        /// <summary>
        /// True when the connection opening now is to be traced.
        /// </summary>
        bool HasToTraceConnection(object sqlConnection);

        /// <summary>
        /// A trace starts on a connection of session <paramref name="sid"/>.
        /// </summary>
        void OnStartTrace(int sid, int pendingTraceId, WeakReference<ConnectBase> connectBaseWeakRef);

        /// <summary>
        /// The trace of a connection ends.
        /// </summary>
        void OnStopTrace(SqlTrace sqlTraceInfos);
    }
}
