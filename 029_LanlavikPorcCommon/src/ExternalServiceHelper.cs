using System;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Helper pour faciliter l'appel aux services externes
    /// </summary>
    public static class ExternalServiceHelper
    {
        /// <summary>
        /// Méthode permettant d'obtenir un service externe avec un contrat
        /// </summary>
        /// <typeparam name="TService">Contrat du service</typeparam>
        /// <param name="externalServiceContext">Contexte du service à appeler</param>
        /// <returns>Résultat de l'opération sous forme d'un service proxy</returns>
        public static BusinessResult<TService> GetExternalService<TService>(ExternalContextV1 externalServiceContext)
        {
            // Temporarily switches the current service context to the target domain and dataset in
            // order to resolve the proxy, then restores the caller's context.
            BusinessResult<TService> br = new BusinessResult<TService>();

            // On mémorise l'état initial du contexte actuel
            ExternalContextV1 targetContext = new ExternalContextV1();
            // The snapshot is taken before any change, so the finally block can restore the exact
            // original context.
            ServiceContext.Current.CopyToExternalContext(targetContext);
            try
            {
                // On passe en mode externe pour atteindre le service
                ExternalContextV1 internalContext = new ExternalContextV1();
                // It starts from a copy of the current context, so only DomainId and DataSetLabel
                // differ from the caller's context.
                ServiceContext.Current.CopyToExternalContext(internalContext);

                internalContext.DomainId = externalServiceContext.DomainId;
                internalContext.DataSetLabel = externalServiceContext.DataSetLabel;

                ServiceContext.Current.CopyFromExternalContext(internalContext);

                br.Value = ServiceProvider.Instance.GetService<TService>();
            }
            catch (Exception e) when (e is ContractNotExistException || e is ExternalCommunicationException)
            {
                // Only a missing contract or a communication failure becomes a business error. Any
                // other exception still propagates after the context is restored.
                br.AddError(BusinessErrorKindsCommon.ExternalServiceCallError, e.Message);
            }
            finally
            {
                // On restaure les valeurs initiales dans le contexte actuel
                ServiceContext.Current.CopyFromExternalContext(targetContext);
            }

            return br;
        }
    }
}
