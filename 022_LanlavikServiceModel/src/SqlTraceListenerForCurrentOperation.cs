using Lanlavik.Data;
using Lanlavik.Diagnostics;
using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Classe liée à la gestion du context WCF
    /// Interface nommée IDataGatewayListener dans TM.
    /// </summary>
    /// <remarks>Changement dans l'API suite à l'utilisation d'un WeakReference de <see cref="ConnectBase"/> dans OnStartTrace, le paramètre est donc plus le sqlConnectionId.</remarks>
    internal class SqlTraceListenerForCurrentOperation : IConnectBaseListener
    {
        #region Singleton

        /// <summary>
        /// Obtient une instance singleton de <see cref="SqlTraceListenerForCurrentOperation"/>
        /// </summary>
        public static SqlTraceListenerForCurrentOperation Instance
        {
            // Double-checked locking: the outer test avoids the lock once the instance exists, the
            // inner one stops two threads from both creating it.
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SqlTraceListenerForCurrentOperation();
                        }
                    }
                }
                return _instance;
            }
        }

        #endregion

        internal static void StartTracingCurrentOperation()
        {
            // Safe to call on every operation: registration with ConnectBase happens only on the
            // first call.
            Instance.RegisterOnConnectBase();
        }

        #region IDataGatewayListener Membres

        /// <summary>
        /// Signale si la requete sera tracée si l'option est activée.
        /// </summary>
        /// <param name="sqlConnection">La connexion à analyser.</param>
        /// <returns><c>true</c> si l'execution de la requete est à tracer; sinon <c>false</c>.</returns>
        public bool HasToTraceConnection(object sqlConnection)
        {
            // The connection argument is ignored; the decision depends only on the current service
            // context.
            return HasToTraceConnection();
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private bool HasToTraceConnection()
        {
            // Returns false when no service context exists on this call, so tracing outside an
            // operation is skipped.
            return ServiceContextBase.Current != null && ServiceContextBase.Current.IsSqlTracingEnabled;
        }

        /// <summary>
        /// Lancement du trace
        /// </summary>
        /// <param name="sid">Identifiant de la session de la requete.</param>
        /// <param name="pendingTraceId">Identifiant du trace</param>
        /// <param name="connectBaseWeakRef">Référence <see cref="ConnectBase"/> du contexte.</param>
        public void OnStartTrace(int sid, int pendingTraceId, WeakReference<ConnectBase> connectBaseWeakRef)
        {
            // Current is read several times; the null test repeats the check because each read may
            // return a different value.
            if (HasToTraceConnection() && ServiceContextBase.Current != null)
            {
                // The counter and the weak reference list grow together, one entry per started
                // trace.
                ServiceContextBase.Current.StartedSqlTracesCount++;
                // A weak reference is stored so that the traced ConnectBase can still be collected
                // after the operation.
                ServiceContextBase.Current.SqlConnectBaseList.Add(connectBaseWeakRef);
            }
        }

        /// <summary>
        /// Arret du trace
        /// </summary>
        /// <param name="sqlTraceInfos">Informations sur la requete</param>
        public void OnStopTrace(SqlTrace sqlTraceInfos)
        {
            if (HasToTraceConnection() && ServiceContextBase.Current != null)
            {
                // Stop events are recorded only while tracing is enabled for the current context,
                // so a trace may start without a matching stop being stored.
                ServiceContextBase.Current.SqlTraces.Add(sqlTraceInfos);
            }
        }

        private readonly object _registerationLockOnConnectBase = new Object();
        private bool _registeredOnConnectBase;

        /// <summary>
        /// Enregistre l'instance dans <see cref="ConnectBase"/>.
        /// </summary>
        private void RegisterOnConnectBase()
        {
            // The lock plus flag ensure RegisterSqlConnectionTracer is called at most once for the
            // singleton.
            lock (_registerationLockOnConnectBase)
            {
                if (!_registeredOnConnectBase)
                {
                    ConnectBase.RegisterSqlConnectionTracer(this);
                    // Set only after registration returns, so a throwing registration is retried
                    // on the next call.
                    _registeredOnConnectBase = true;
                }
            }
        }        

        #endregion        

        #region Singleton auto propri

        /// <summary>
        /// Instance singleton.
        /// </summary>
        private static readonly Object _instanceLock = new Object();
        /// <summary>
        /// Assigned inside the lock in the Instance getter.
        /// </summary>
        private static SqlTraceListenerForCurrentOperation _instance = null;

        #endregion
    }
}
