using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Diagnostics.Tracing;
using Lanlavik.ServiceModel.Description;

namespace Lanlavik.ServiceModel.Dispatcher
{
    /// <summary>
    /// Interface de contrôle des messages dispatché par WCF (coté client).
    /// </summary>    
    class ClientMessageInspector : IClientMessageInspector, IEndpointBehavior, IDisposable
    {
        /// <summary>
        /// Context propre à WCF contenu dans un object <see cref="ClientContextBase"/>.
        /// </summary>
        private ClientContextBase _context = new ClientContextBase();

        #region Properties


        /// <summary>
        /// Obtient ou définit le context à utiliser.
        /// </summary>
        public ClientContextBase Context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        /// <summary>
        /// May be null; reply headers are then read but not stored.
        /// </summary>
        internal Dictionary<String, object> CustomOperationContextState;

        #endregion

        #region IClientMessageInspector Membres

        /// <summary>
        /// Méthode appelée avant l'envoi d'un message de requête au service.
        /// Insertion des informations du Context dans l'entête du message.
        /// </summary>
        /// <param name="request">Le message à envoyer, passé par référence.</param>
        /// <param name="channel">Le canal utilisé pour envoyer le message.</param>
        /// <returns> Un objet d'état corrélationnel rendu par <see cref="IClientMessageInspector.BeforeSendRequest"/>.</returns>     
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // A copy is taken because a ref parameter cannot be captured by the lambda below.
            Message localRequest = request;
            _context.Read((ClientContextBase context) =>
            {
                foreach (String key in context.Properties.Keys)
                {
                    MessageHeader<string> contextValue;
                    if (context.Properties[key] == null)
                    {
                        // A null property still sends a header, with a null value, so the server
                        // sees the key.
                        contextValue = new MessageHeader<string>(null);
                    }
                    else
                    {
                        contextValue = new MessageHeader<string>(context.Properties[key].ToString());
                    }
                    MessageHeader clientHeaderMessage = contextValue.GetUntypedHeader(key, ContextBase.ContextHeaderNamespace);
                    localRequest.Headers.Add(clientHeaderMessage);
                }
            });

            StringBuilder resourcesAliasesSb = new StringBuilder();

            // The remaining count is decremented first so the ';' separator goes between pairs
            // only, e.g. a=1;b=2.
            int nbAlias = ApplicationResources.Instance._resourcesAliases.Count;
            foreach (KeyValuePair<string, string> alias in ApplicationResources.Instance._resourcesAliases)
            {
                nbAlias--;
                resourcesAliasesSb.Append(alias.Key);
                resourcesAliasesSb.Append('=');
                resourcesAliasesSb.Append(alias.Value);
                if (nbAlias > 0)
                {
                    resourcesAliasesSb.Append(';');
                }
            }

            string resourcesAliases = resourcesAliasesSb.ToString();
            // No header is sent when there are no aliases.
            if (!String.IsNullOrEmpty(resourcesAliases))
            {
                var contextValue = new MessageHeader<string>(resourcesAliases);
                var clientHeaderMessage = contextValue.GetUntypedHeader(ContextNamesBase.ResourceAliases, ContextBase.ContextHeaderNamespace);
                request.Headers.Add(clientHeaderMessage);
            }

            {
                // ajout des infos Application Insights (instrumentationKey et sessionId) dans les headers.
                if (!String.IsNullOrEmpty(AppInsightsTraceListener.AppInsightsInstrumentationKey) && !String.IsNullOrEmpty(AppInsightsTraceListener.AppInsightsSessionId))
                {
                    {
                        var contextValue = new MessageHeader<string>(AppInsightsTraceListener.AppInsightsInstrumentationKey);
                        var clientHeaderMessage = contextValue.GetUntypedHeader(ContextNamesBase.AppInsightsInstrumentationKey, ContextBase.ContextHeaderNamespace);
                        request.Headers.Add(clientHeaderMessage);
                    }

                    {
                        var contextValue = new MessageHeader<string>(AppInsightsTraceListener.AppInsightsSessionId);
                        var clientHeaderMessage = contextValue.GetUntypedHeader(ContextNamesBase.AppInsightsSessionId, ContextBase.ContextHeaderNamespace);
                        request.Headers.Add(clientHeaderMessage);
                    }
                }
            }
            // No correlation state is needed: AfterReceiveReply does not use it.
            return null;
        }

        /// <summary>
        /// Appelé après le retour de l'envoi d'un message de requête au service.
        /// Récupération des informations du context dans l'entête du message.     
        /// </summary>
        /// <param name="reply">Le message de réponse (passé par référence).</param>
        /// <param name="correlationState">L'état correlationnel reçu de <see cref="IClientMessageInspector.BeforeSendRequest"/>.</param>        
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Faux positif, bug MS non corrigé, voir : https://connect.microsoft.com/VisualStudio/feedbackdetail/view/775064/ca1062-false-positive-in-externally-visible-method-xxx-validate-local-variable-x-which-was-reassigned-from-parameter-x-before-using-it")]
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (reply != null && reply.Headers != null)
            {
                // Only headers in the context namespace are read; others are ignored.
                foreach (var header in reply.Headers)
                {
                    if (String.Equals(header.Namespace, ContextBase.ContextHeaderNamespace, StringComparison.Ordinal))
                    {
                        if (String.Equals(header.Name, ContextNamesBase.SqlTraces, StringComparison.Ordinal))
                        {
                            // Replaces any traces stored from an earlier reply instead of merging
                            // them.
                            var value = reply.Headers.GetHeader<Collection<SqlTrace>>(ContextNamesBase.SqlTraces, header.Namespace);
                            if (value != null && CustomOperationContextState != null)
                            {
                                if (CustomOperationContextState.ContainsKey(ContextNamesBase.SqlTraces))
                                {
                                    CustomOperationContextState[ContextNamesBase.SqlTraces] = value;
                                }
                                else
                                {
                                    CustomOperationContextState.Add(ContextNamesBase.SqlTraces, value);
                                }
                            }
                        }
                        else if (String.Equals(header.Name, ContextNamesBase.SqlQueries, StringComparison.Ordinal))
                        {
                            // Replaces any queries stored from an earlier reply, as for the SQL
                            // traces.
                            var value = reply.Headers.GetHeader<Collection<SqlQuery>>(ContextNamesBase.SqlQueries, header.Namespace);
                            if (value != null && CustomOperationContextState != null)
                            {
                                if (CustomOperationContextState.ContainsKey(ContextNamesBase.SqlQueries))
                                {
                                    CustomOperationContextState[ContextNamesBase.SqlQueries] = value;
                                }
                                else
                                {
                                    CustomOperationContextState.Add(ContextNamesBase.SqlQueries, value);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region IEndpointBehavior Membres
        /// <summary>
        /// Ajoute des paramètres de liaison 
        /// </summary>
        /// <param name="endpoint"> La liaison du point de terminaison.</param>
        /// <param name="bindingParameters">Une collection de paramètres de liaison.</param>
        /// <remarks>Ce comportement n'agit pas sur les collectins de parametres de liaison.</remarks>
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// Configure le runtime client.
        /// </summary>
        /// <param name="endpoint">Le point de terminaison auquel le comportement s'applique.</param>
        /// <param name="clientRuntime">Le runtime client.</param>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // The same instance is added to every client runtime it is applied to, so all of them
            // share its context.
            clientRuntime.MessageInspectors.Add(this);
        }

        /// <summary>
        /// Implémente un contrôle ou une modification au niveau du point de terminaison                    
        /// </summary>
        /// <param name="endpoint">Le point de terminaison auquel le comportement s'applique.</param>
        /// <param name="endpointDispatcher">Le dispatcher du comportement de point de terminaison.</param>
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        /// <summary>
        /// Implémente un contrôle pour vérifier que le point de terminaison remplit de certaines conditions.
        /// </summary>
        /// <param name="endpoint">Le point de terminaison auquel le comportement s'applique.</param>
        public void Validate(ServiceEndpoint endpoint)
        {
        }

        #endregion

        #region IDisposable Membres

        /// <summary>
        /// Libère les ressources gérées ou non gérées utilisées pas l'objet.
        /// </summary>
        /// <param name="disposing">vraie si les ressources gérées utilisées pas l'objet doivent être spécifiquement supprimées.
        /// Seule les ressources non gérées utilisées pas l'objet doivent être libérées si cette valeur est fausse.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The context is disposed only when called through Dispose, not by a finalizer.
                _context.Dispose();
            }
        }

        /// <summary>
        /// Libère les ressources gérées et non gérées utilisées pas l'objet.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
