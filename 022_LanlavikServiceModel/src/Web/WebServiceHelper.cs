using System;
using System.Net;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using Lanlavik.Data;
using Lanlavik.Diagnostics;

namespace Lanlavik.ServiceModel.Web
{
    /// <summary>
    /// Collection de méthodes utilitaires liées à la gestion des services web WCF
    /// </summary>
    public static class WebServiceHelper
    {
        /// <summary>
        /// Permet de typer une exception pour sélectionner la bonne codification d'erreurs des services web
        /// </summary>
        /// <param name="e">L'exception à analyser.</param>
        public static void ManageServiceException(Exception e)
        {
            // Every exception maps to 500; the internal message is not sent, so no Warning header.
            ManageKnownErrors(HttpStatusCode.InternalServerError, string.Empty);
        }
        
        /// <summary>
        /// Permet de remonter des informations spécifiques pour des erreurs précédemment codifiées
        /// </summary>
        /// <param name="errorCode">Le code de l'erreur.</param>
        /// <param name="errorMessage">Le message à afficher à l'utilisateur.</param>
        public static void ManageKnownErrors(HttpStatusCode errorCode, string errorMessage)
        {
            // Requires a WebOperationContext; outside a web operation Current is null and this
            // throws.
            WebOperationContext.Current.OutgoingResponse.StatusCode = errorCode;
            if (!String.IsNullOrEmpty(errorMessage))
            {
                // The message goes in the Warning header, which InsertHeaders exposes to
                // cross-origin clients.
                WebOperationContext.Current.OutgoingResponse.Headers.Add(HttpResponseHeader.Warning, errorMessage);
            }
        }

        /// <summary>
        /// Insert various Http headers used by external clients (for CORS compliance)
        /// </summary>
        public static void InsertHeaders()
        {
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json;charset=UTF-8";
            // Any origin may read the response.
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            // Without this, browsers hide the Warning header that carries error messages from
            // cross-origin scripts.
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Expose-Headers", "Warning");
        }
    }
}
