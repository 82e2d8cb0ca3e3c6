/*
 * Hooks into WCF dispatch as an endpoint behavior that registers itself as a message inspector, so
 * every request and reply on the endpoint passes through it. On receipt it applies resource
 * aliases and builds a service context from the custom-namespace headers. It also sets the thread
 * cultures, starts optional SQL tracing or query collection, restarts the host chrono and counts
 * the operation as pending. The object returned there comes back as correlation state before the
 * reply, where collected SQL data is attached as reply headers and the pending count is dropped
 * once the operation completes. WSDL export forces a basic HTTP binding.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;

using Lanlavik.ServiceModel.Security;
using Lanlavik.ServiceModel.Description;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel.Activation;

namespace Lanlavik.ServiceModel.Dispatcher
{
    /// <summary>
    /// Extracts context detail from custom WCF header 
    /// and stores it in OperationContext.IncomingMessageProperties
    /// </summary>
    internal class ServerMessageInspector : IDispatchMessageInspector, IWsdlExportExtension, IEndpointBehavior
    {
        #region IDispatchMessageInspector Members

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // Aliases are cleared on every request so that ones from an earlier request never
            // carry over when this request sends none.
            Lanlavik.ApplicationResources.Instance._resourcesAliases.Clear();
            // FindHeader returns -1 when the header is absent, so requests without aliases skip
            // parsing.
            if (request.Headers.FindHeader(ContextNamesBase.ResourceAliases, ContextBase.ContextHeaderNamespace) > -1)
            {
                // The header holds name=value pairs separated by ';'; for example "A=B;C=D" yields
                // SetResourcesAlias("A", "B") and then SetResourcesAlias("C", "D"). Every entry
                // needs an '=' because index 1 is read.
                foreach (var alias in request.Headers.GetHeader<string>(ContextNamesBase.ResourceAliases, ContextBase.ContextHeaderNamespace).Split(';'))
                {
                    var aliasSplited = alias.Split('=');
                    Lanlavik.ApplicationResources.Instance.SetResourcesAlias(aliasSplited[0], aliasSplited[1]);
                }
            }

            // The context is keyed on the scheme of the target address, such as http or net.tcp.
            ServiceContextBase serviceContext = new ServiceContextBase(request.Headers.To.Scheme);

            foreach (MessageHeaderInfo info in request.Headers)
            {
                // Only headers in the custom context namespace become properties, keyed by header
                // name with the header's string value; a later header with the same name
                // overwrites an earlier one.
                if (string.Equals(info.Namespace, ContextBase.ContextHeaderNamespace, StringComparison.Ordinal))
                {
                    // We don't want the resource aliases header in the service context properties.
                    if (!string.Equals(info.Name, ContextNamesBase.ResourceAliases, StringComparison.Ordinal))
                    {
                        serviceContext.Properties[info.Name] = request.Headers.GetHeader<string>(info.Name, ContextBase.ContextHeaderNamespace);
                    }
                }
            }

            // Stored on the current operation's incoming message properties so later code of the
            // same operation can reach the context.
            OperationContext.Current.IncomingMessageProperties.Add("ServiceContext", serviceContext);

            // Both cultures follow the context's language, so formatting and resource lookup on
            // this thread match the caller.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(serviceContext.Language.Name);
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(serviceContext.Language.Name);
            // Stays null unless query collection is enabled; BeforeSendReply treats null as the
            // signal to skip stopping and the queries header.
            SqlQueriesListenerForCurrentOperation listener = null;
            if (serviceContext.IsSqlTracingEnabled)
            {
                // Tracing and query collection are independent switches and may both be active for
                // one operation.
                SqlTraceListenerForCurrentOperation.StartTracingCurrentOperation();
            }
            if (serviceContext.IsCollectingSqlQueriesEnabled)
            {
                listener = new SqlQueriesListenerForCurrentOperation();
                listener.StartCollectingSqlQueries();
            }

            // Start chrono
            CustomServiceHost service = OperationContext.Current.Host as CustomServiceHost;
            // Reset before Start makes the chrono measure only this request instead of adding to
            // earlier ones.
            service.Chrono.Reset();
            service.Chrono.Start();

            // Incremented here and decremented by the OperationCompleted handler registered in
            // BeforeSendReply, so the count covers operations received but not yet completed.
            service.PendingOperationCount++;

            // WCF hands this object back as correlationState to BeforeSendReply for the same
            // request; the tracing flag is captured now from the current service context.
            return new CorrelationDatas()
            {
                IsSqlTracingEnabled = ServiceContextBase.Current.IsSqlTracingEnabled,
                SqlQueriesListener = listener
            };
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            // The thread-static token is cleared before replying so it does not remain on the
            // thread for a later request.
            TokenHelper.CleanToken();

            // The cast yields null for any other state, in which case nothing is stopped and no
            // headers are added.
            var datas = correlationState as CorrelationDatas;
            if (datas != null && datas.SqlQueriesListener != null)
            {
                // Collection is stopped before the queries are read into the header, so the header
                // holds what ran during the operation.
                datas.SqlQueriesListener.StopCollectingSqlQueries();
            }
            // A null reply gets no headers, though the listener was still stopped above.
            if (datas != null && reply != null)
            {
                if (datas.IsSqlTracingEnabled && ServiceContextBase.Current != null)
                {
                    // The traces come from the current service context; the correlation state only
                    // says whether to send them.
                    reply.Headers.Add(MessageHeader.CreateHeader(ContextNamesBase.SqlTraces, ContextBase.ContextHeaderNamespace, ServiceContextBase.Current.SqlTraces));
                }
                if (datas.SqlQueriesListener != null)
                {
                    reply.Headers.Add(MessageHeader.CreateHeader(ContextNamesBase.SqlQueries, ContextBase.ContextHeaderNamespace, datas.SqlQueriesListener.SqlQueries));
                }
            }

            // Decrementing on OperationCompleted rather than here keeps the operation counted
            // until WCF finishes it after the reply.
            OperationContext.Current.OperationCompleted += (sender, args) =>
                {
                    var currentOperation = sender as OperationContext;
                    var service = currentOperation.Host as CustomServiceHost;
                    service.PendingOperationCount--;
                };
        }
        #endregion




        #region IEndpointBehavior Members

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }


        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Do nothing          
        }


        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // Registering this instance with the dispatch runtime is what makes WCF call
            // AfterReceiveRequest and BeforeSendReply for the endpoint.
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
        }


        public void Validate(ServiceEndpoint endpoint)
        {
            // Do nothing   
        }

        #endregion

        #region IWsdlExportExtension Members

        public void ExportContract(WsdlExporter exporter, WsdlContractConversionContext context)
        {
            // Do nothing        
        }


        public void ExportEndpoint(WsdlExporter exporter, WsdlEndpointConversionContext context)
        {
            // During WSDL export the endpoint's binding is swapped for a basic HTTP binding,
            // whatever binding it was configured with.
            context.Endpoint.Binding = new BasicHttpBinding();
        }
        #endregion
    }
}
