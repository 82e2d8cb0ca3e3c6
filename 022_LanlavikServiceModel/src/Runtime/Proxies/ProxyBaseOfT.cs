using System;
using System.ServiceModel;

namespace Lanlavik.ServiceModel.Runtime.Proxies
{
    /// <summary>
    /// Base des proxies : chaque opération générée appelle BeforeCall, l'interface interne, puis AfterCall,
    /// et confie ses erreurs aux méthodes OnFaultException, OnExceptionCall (rejouer ?) et OnExceptionSecondCall.
    /// </summary>
    /// <typeparam name="TInterface">Contrat du service</typeparam>
    public abstract class ProxyBase<TInterface> : ProxyBase where TInterface : class
    {
        /// <summary>Objet qui reçoit réellement l'appel (canal WCF ou implémentation).</summary>
        protected abstract TInterface InnerInterface { get; }

        /// <summary>Ferme le proxy après chaque appel.</summary>
        public bool CloseAfterCall { get; set; }

        /// <summary>Ne trace pas les exceptions d'appel.</summary>
        public bool IsLogOnExceptionDisabled { get; set; }

        public virtual void BeforeCall(string methodName)
        {
        }

        public virtual void AfterCall(string methodName)
        {
        }

        /// <summary>Retourne vrai si l'appel doit être rejoué.</summary>
        public virtual bool OnExceptionCall(Exception ex)
        {
            return false;
        }

        public virtual void OnExceptionSecondCall(Exception ex)
        {
        }

        public virtual void OnFaultException(FaultException ex)
        {
        }
    }
}
