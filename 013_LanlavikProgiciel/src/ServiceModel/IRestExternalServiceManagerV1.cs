using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.ServiceModel
{
    /// <summary>
    /// Service REST (Web API, JSON) du gestionnaire des services externes, version 1 : ce que les outils tiers
    /// demandent par HTTP GET (…/Lanlavik.Progiciel.ServiceModel.IRestExternalServiceManagerV1.svc/IsContextSupported?…).
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRestExternalServiceManagerV1
    {
        /// <summary>
        /// Indique si le contexte externe (application, langue, client, domaine, jeu de données) est pris en charge.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "IsContextSupported?radicalApplication={radicalApplication}&language={language}&clientId={clientId}&domainId={domainId}&dataSetLabel={dataSetLabel}", ResponseFormat = WebMessageFormat.Json)]
        bool RestIsContextSupported(string radicalApplication, string language, string clientId, string domainId, string dataSetLabel);

        /// <summary>
        /// Points d'accès externes du contexte, en JSON.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetExternalEndPointList?radicalApplication={radicalApplication}&language={language}&clientId={clientId}&domainId={domainId}&dataSetLabel={dataSetLabel}")]
        Stream RestGetExternalEndPointList(string radicalApplication, string language, string clientId, string domainId, string dataSetLabel);

        /// <summary>
        /// Domaines du client, en JSON.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetDomains?clientId={clientId}")]
        Stream RestGetDomains(string clientId);
    }
}
