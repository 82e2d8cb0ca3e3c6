/*
 * Holds the context of the running service call as a key/value property bag inherited from
 * ContextBase, read through GetValue and written through SetValue. It exposes the user, password,
 * language, SQL tracing flags, database name and Application Insights values, plus SQL trace and
 * connection lists that are created on first use. Current resolves the context in a fixed order:
 * the "ServiceContext" entry of the incoming WCF message, then a per-thread context installed by
 * SetCurrentContext, then a fresh copy of a per-thread test client context, otherwise null.
 * SetCurrentContext refuses to run while a WCF call already carries a context.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Description;

namespace Lanlavik.ServiceModel
{
    public class ServiceContextBase : ContextBase
    {
        #region Fields

        /// <summary>
        /// Each lazily created collection has its own lock, so creating one never waits on the
        /// other.
        /// </summary>
        private readonly object _sqlTracesLock = new object();
        private readonly object _sqlConnectBaseListLock = new object();

        private Communication _communication;
        internal int StartedSqlTracesCount;
        private Collection<SqlTrace> _sqlTraces;
        private Collection<WeakReference<ConnectBase>> _sqlConnectBaseList;

        /// <summary>
        /// ThreadStatic gives every thread its own copy, and each copy starts as null on each
        /// thread.
        /// </summary>
        [ThreadStatic]
        private static ClientContextBase _testContext;
        /// <summary>
        /// Set by SetCurrentContext. Current reads it only when no WCF message context is found.
        /// </summary>
        [ThreadStatic]
        internal static ServiceContextBase NonWcfContext;
        #endregion

        #region Constructor

        protected internal ServiceContextBase(string scheme)
        {
            // Scheme is read when Communication is first built, where it determines the protocol.
            Scheme = scheme;
        }

        #endregion

        #region Properties

        internal string Scheme { get; set; }

        public string UserId
        {
            get { return GetValue(ContextNamesBase.UserName); }
            internal set { SetValue(ContextNamesBase.UserName, value); }
        }

        public string Password
        {
            get { return GetValue(ContextNamesBase.PassWord); }
            internal set { SetValue(ContextNamesBase.PassWord, value); }
        }

        /// <summary>
        /// Goes through Language, so with no stored language it uses the thread culture. For
        /// example, "fr-FR" gives "FR".
        /// </summary>
        public string Country => new RegionInfo(Language.Name).TwoLetterISORegionName;

        public CultureInfo Language
        {
            get
            {
                // A missing value falls back to the thread's current culture. A stored name
                // creates a new CultureInfo on every read, and a name the platform does not know
                // throws CultureNotFoundException.
                string lang = GetValue(ContextNamesBase.Language);
                if (lang == null)
                    return Thread.CurrentThread.CurrentCulture;
                return new CultureInfo(lang);
            }
            internal set { SetValue(ContextNamesBase.Language, value); }
        }

        internal bool IsSqlTracingEnabled
        {
            get
            {
                string value = GetValue(ContextNamesBase.SqlTracing);
                bool result;
                // Boolean.TryParse accepts "true" or "false" in any case. A missing or other
                // value, such as "yes", gives false.
                if (Boolean.TryParse(value, out result))
                    return result;
                return false;
            }
            set { SetValue(ContextNamesBase.SqlTracing, value); }
        }

        internal bool IsCollectingSqlQueriesEnabled
        {
            get
            {
                // Same parsing rule: anything that is not a boolean string reads as false.
                string value = GetValue(ContextNamesBase.SqlQueriesCollecting);
                bool result;
                if (Boolean.TryParse(value, out result))
                    return result;
                return false;
            }
            set { SetValue(ContextNamesBase.SqlQueriesCollecting, value); }
        }

        public Communication Communication
        {
            get
            {
                // Created on the first read, with the protocol derived from Scheme at that moment.
                // A later change to Scheme does not alter an existing Communication.
                if (_communication == null)
                {
                    _communication = new Communication();
                    _communication.Protocol = Communication.SchemeToProtocol(Scheme);
                }
                return _communication;
            }
        }

        internal string AppInsightsInstrumentationKey
        {
            // Falls back to String.Empty, not null, when no value is stored. The session id below
            // follows the same rule.
            get { return GetValue(ContextNamesBase.AppInsightsInstrumentationKey, String.Empty); }
            set { SetValue(ContextNamesBase.AppInsightsInstrumentationKey, value); }
        }

        internal string AppInsightsSessionId
        {
            get { return GetValue(ContextNamesBase.AppInsightsSessionId, String.Empty); }
            set { SetValue(ContextNamesBase.AppInsightsSessionId, value); }
        }

        public string DataBaseName => GetValue(ContextNamesBase.DataBaseName);

        internal Collection<SqlTrace> SqlTraces
        {
            get
            {
                // Double-checked creation: the outer test avoids taking the lock once the list
                // exists, and the inner test stops two threads that both saw null from creating
                // two lists.
                if (_sqlTraces == null)
                {
                    lock (_sqlTracesLock)
                    {
                        if (_sqlTraces == null)
                        {
                            _sqlTraces = new Collection<SqlTrace>();
                        }
                    }
                }
                return _sqlTraces;
            }
        }

        /// <summary>
        /// Same double-checked pattern. Weak references let a listed ConnectBase be garbage
        /// collected while it is still in the list.
        /// </summary>
        internal Collection<WeakReference<ConnectBase>> SqlConnectBaseList
        {
            get
            {
                if (_sqlConnectBaseList == null)
                {
                    lock (_sqlConnectBaseListLock)
                    {
                        if (_sqlConnectBaseList == null)
                        {
                            _sqlConnectBaseList = new Collection<WeakReference<ConnectBase>>();
                        }
                    }
                }
                return _sqlConnectBaseList;
            }
        }

        #endregion

        #region Static

        public static ServiceContextBase Current
        {
            get
            {
                // Falls back to the thread-local contexts both when there is no OperationContext
                // and when the incoming message carries no "ServiceContext" property.
                if (OperationContext.Current == null
                    || !OperationContext.Current.IncomingMessageProperties.Keys.Contains("ServiceContext"))
                {
                    if (NonWcfContext != null)
                        return NonWcfContext;

                    // In some unit test cases, we need to set a ClientContext in the ServiceContext
                    // We do not give the ClientContext public access (then the dev could not change the userLanguage during a call, that is not possible with WCF)
                    // So we need to use an intermendiate "TestContext" property
                    if (_testContext != null)
                    {
                        // If the TestContext is set and the ServiceContext is empty, we assume that we are in a testCase
                        ServiceContextBase context = new ServiceContextBase("net.pipe");
                        // Builds a new "net.pipe" context and copies the test context into it on
                        // every read, so changes made to the returned object are not kept.
                        context.CopyFrom(_testContext);
                        return context;
                    }
                    return null;
                }
                // The `as` cast yields null if the stored property is not a ServiceContextBase.
                return OperationContext.Current.IncomingMessageProperties["ServiceContext"] as ServiceContextBase;
            }
        }


        public static void SetCurrentContext(string scheme, ContextBase context)
        {
            // Throws only inside a WCF call whose message already carries a context. Otherwise it
            // replaces this thread's NonWcfContext with a fresh copy of the given context, built
            // with the given scheme.
            if (OperationContext.Current != null
                && OperationContext.Current.IncomingMessageProperties.Keys.Contains("ServiceContext"))
            {
                throw new InvalidOperationException("Le contexte courant est déjà renseigné suite à l'appel service WCF en cours de traitement.");
            }

            NonWcfContext = new ServiceContextBase(scheme);
            NonWcfContext.CopyFrom(context);
        }

        /// <summary>
        /// Static but not ThreadStatic, so one CallBackContext, created on first read, is shared by
        /// all threads.
        /// </summary>
        internal static CallBackContext CurrentCallBack => _callBackContext ?? (_callBackContext = new CallBackContext());

        internal static ClientContextBase TestContext
        {
            get { return _testContext; }
            set { _testContext = value; }
        }

        #endregion

        #region IExternalContext

        private static CallBackContext _callBackContext;

        #endregion

        #region methode

        public virtual void CopyFromExternalContext(ExternalContextBase context)
        {
            // Clears this context, then adds every key of the external context's Properties with
            // its value.
            Clear();
            foreach (string key in context.Properties.Keys)
            {
                Properties.Add(key, context.Properties[key]);
            }
        }

        #endregion
    }
}
