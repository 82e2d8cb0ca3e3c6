using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Lanlavik.Porc.Core.Mobility
{
	/// <summary>
	/// Service REST de synchronisation des applications mobiles (les paramètres passent dans l'URL, les données en JSON).
	/// </summary>
	[ServiceContract]
	public interface IExternalMobileSyncServiceV1
	{
		/// <summary>
		/// Plage des versions de synchronisation acceptées par le serveur.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "GetServerSynchroVersionsRange?timestamp={timestamp}")]
		string GetServerSynchroVersionsRange(string timestamp);

		/// <summary>
		/// Domaines du client, en JSON.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "GetDomainList?timestamp={timestamp}&mobileSynchroVersion={mobileSynchroVersion}&clientId={clientId}")]
		Stream GetDomainList(string timestamp, string mobileSynchroVersion, string clientId);

		/// <summary>
		/// Unités de production de l'utilisateur, en JSON.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "GetProductionUnitList?timestamp={timestamp}&mobileSynchroVersion={mobileSynchroVersion}&clientId={clientId}&domainId={domainId}&dataSetLabel={dataSetLabel}&logon={logon}&password={password}")]
		Stream GetProductionUnitList(string timestamp, string mobileSynchroVersion, string clientId, string domainId, string dataSetLabel, string logon, string password);

		/// <summary>
		/// Données d'une unité de production envoyées au mobile, en JSON.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "ReceiveDataFromServer?timestamp={timestamp}&mobileSynchroVersion={mobileSynchroVersion}&clientId={clientId}&domainId={domainId}&dataSetLabel={dataSetLabel}&logon={logon}&password={password}&taskQueueId={taskQueueId}&productionUnitId={productionUnitId}")]
		Stream ReceiveDataFromServer(string timestamp, string mobileSynchroVersion, string clientId, string domainId, string dataSetLabel, string logon, string password, string taskQueueId, string productionUnitId);

		/// <summary>
		/// Reçoit les saisies du mobile (JSON) et les met en file d'attente ; rend l'identifiant de la tâche.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "SendDataToServer")]
		string SendDataToServer(Stream data);

		/// <summary>
		/// Indique si la tâche de synchronisation est terminée.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "HasTaskEnded?timestamp={timestamp}&clientId={clientId}&domainId={domainId}&dataSetLabel={dataSetLabel}&logon={logon}&password={password}&taskQueueId={taskQueueId}")]
		bool HasTaskEnded(string timestamp, string clientId, string domainId, string dataSetLabel, string logon, string password, string taskQueueId);

		/// <summary>
		/// Vérifie l'identification de l'utilisateur.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "Authenticate?timestamp={timestamp}&clientId={clientId}&domainId={domainId}&dataSetLabel={dataSetLabel}&logon={logon}&password={password}")]
		bool Authenticate(string timestamp, string clientId, string domainId, string dataSetLabel, string logon, string password);
	}
}
