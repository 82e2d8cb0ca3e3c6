/*
 * Turns unhandled WCF service exceptions into typed faults and traces them. The class registers
 * itself as the error handler of every channel dispatcher. WCF calls ProvideFault first: for any
 * exception that is not a FaultException, it creates a Guid, stores that Guid with the current
 * trace context in a static weak table keyed by the exception, and sends the client an
 * ApplicationFault. HandleError then reads the same entry, so the traced error and the client's
 * fault code carry the same Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Lanlavik.Diagnostics.Tracing;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Cette classe doit être utilisé comme classe de base pour la création d'un service
    /// WCF
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Single, UseSynchronizationContext = false)]
    public class ServiceBase : IErrorHandler, IServiceBehavior
    {
        /// <summary>
        /// Fallback code and trace context that HandleError uses when the table holds no entry for
        /// the exception.
        /// </summary>
        Guid _uniqueCode;
        TraceContext _exceptionApplicationInformations = new TraceContext();
        /// <summary>
        /// Static, so it is shared by all per-call instances. Its keys are weak, so an entry goes
        /// away once its exception is collected.
        /// </summary>
        private static readonly ConditionalWeakTable<Exception, Tuple<Guid, TraceContext>> _faultInformations = new ConditionalWeakTable<Exception, Tuple<Guid, TraceContext>>();

        /// <summary>
        /// Debug actif
        /// </summary>
        public bool IsDebugMode
        {
            get { return ServiceApplicationBase.IsDebugModeActivate(); }
        }

        #region IErrorHandler Membres

        /// <summary>
        /// Returns false for a FaultException, leaving it untraced; every other exception is traced
        /// and reported as handled.
        /// </summary>
        bool IErrorHandler.HandleError(Exception error)
        {
            if (error is FaultException)
            {
                return false;
            }
            else
            {
                Guid uniqueCode = _uniqueCode;
                TraceContext exceptionApplicationInformations = _exceptionApplicationInformations;
                Tuple<Guid, TraceContext> faultInformation;
                // Finds the Guid that ProvideFault sent to the client, so the trace entry can be
                // matched to the caller's fault.
                if (_faultInformations.TryGetValue(error, out faultInformation))
                {
                    uniqueCode = faultInformation.Item1;
                    exceptionApplicationInformations = faultInformation.Item2;
                }

                if (IsDebugMode)
                {
                    Lanlavik.Diagnostics.Trace.Write(exceptionApplicationInformations,
                                                   error, uniqueCode, "(Exception tracée car debug mode actif). ");
                }
                else
                {
                    // Outside debug mode, a CommunicationException is not traced.
                    if (!(error is CommunicationException))
                    {
                        Lanlavik.Diagnostics.Trace.Write(exceptionApplicationInformations,
                                                  error, uniqueCode);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// A FaultException keeps the fault WCF already built. Any other exception is replaced by a
        /// FaultException&lt;ApplicationFault&gt; message.
        /// </summary>
        void IErrorHandler.ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            if (!(error is FaultException))
            {
                string message = null;

                Guid uniqueCode = Guid.NewGuid();
                TraceContext exceptionApplicationInformations = null;
                if (ServiceApplicationBase.Instance != null)
                {
                    exceptionApplicationInformations = ServiceApplicationBase.Instance.GetCurrentApplicationTraceContext();
                }
                else
                {
                    exceptionApplicationInformations = null;
                }
                // ConditionalWeakTable.Add throws if the key exists, so an entry left by an
                // earlier pass over the same exception object is removed first.
                _faultInformations.Remove(error);
                _faultInformations.Add(error, Tuple.Create(uniqueCode, exceptionApplicationInformations));

                // Only a DataBaseMaintenanceException shows its own message to the client;
                // anything else gets the generic resource text.
                if (error is DataBaseMaintenanceException)
                {
                    message = error.Message;
                }
                else
                {
                    message = Lanlavik.FrameworkResources.Instance.GetString("Errors.UnhandledServiceException");
                }
                // The Guid becomes the fault code, which the client can quote to find the trace
                // entry.
                FaultCode faultCode = new FaultCode(uniqueCode.ToString());
                FaultReason faultReason = new FaultReason(message);

                // The original message, stack trace, local time and short type name travel to the
                // client in the fault detail.
                ApplicationFault logError = new ApplicationFault();
                logError.OrigineExceptionMessage = error.Message;
                logError.OrigineStackTrace = error.StackTrace;
                logError.OrigineDate = DateTime.Now;
                logError.OrigineExceptionType = error.GetType().Name;
                FaultException<ApplicationFault> exc = new FaultException<ApplicationFault>(logError, faultReason, faultCode);

                MessageFault mf = exc.CreateMessageFault();
                // The action of the fault message is the detail type's name, "ApplicationFault".
                fault = Message.CreateMessage(version, mf, logError.GetType().Name);
            }
        }

        #endregion

        #region IServiceBehavior Membres

        void IServiceBehavior.AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, System.Collections.ObjectModel.Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        void IServiceBehavior.ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase cdb in serviceHostBase.ChannelDispatchers)
            {
                // The cast assumes every dispatcher is a ChannelDispatcher; any other type throws
                // InvalidCastException.
                ChannelDispatcher cd = (ChannelDispatcher)cdb;
                cd.ErrorHandlers.Add(this);
            }
        }

        void IServiceBehavior.Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        #endregion
    }
}
