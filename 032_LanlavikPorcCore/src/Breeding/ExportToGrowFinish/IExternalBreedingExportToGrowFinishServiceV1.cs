using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
	/// <summary>
	/// Service REST d'export des données d'élevage vers le progiciel Grow Finish (les paramètres passent dans l'URL ;
	/// le mot de passe en clair encodé en base 64).
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IExternalBreedingExportToGrowFinishServiceV1
	{
		/// <summary>
		/// Plage des versions de synchronisation acceptées par le serveur ("min-max").
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "GetServerSynchroVersionsRange?timestamp={timestamp}")]
		string GetServerSynchroVersionsRange(string timestamp);

		/// <summary>
		/// Données d'élevage d'une unité de production sur une période, au format EDI (JSON).
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "LoadBreedingDataEdiPorc?timestamp={timestamp}&synchroVersion={synchroVersion}&clientId={clientId}&domainId={domainId}&dataSetLabel={dataSetLabel}&logon={logon}&password={password}&productionUnitId={productionUnitId}&startDate={startDate}&endDate={endDate}")]
		Stream LoadBreedingDataEdiPorc(string timestamp, string synchroVersion, string clientId, string domainId, string dataSetLabel,
			string logon, string password, string productionUnitId, string startDate, string endDate);

		/// <summary>
		/// Données d'élevage d'un site sur une période, en CSV.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "LoadBreedingDataDravaNo?timestamp={timestamp}&synchroVersion={synchroVersion}&clientId={clientId}&domainId={domainId}&dataSetLabel={dataSetLabel}&logon={logon}&password={password}&siteNumber={siteNumber}&startDate={startDate}&endDate={endDate}")]
		Stream LoadBreedingDataDravaNo(string timestamp, string synchroVersion, string clientId, string domainId, string dataSetLabel,
			string logon, string password, string siteNumber, string startDate, string endDate);
	}
}
