using System.ServiceModel;
using System.ServiceModel.Web;

namespace Lanlavik.Porc.Core.Monitoring
{
	/// <summary>
	/// Service de supervision appelé en REST par l'outil de supervision.
	/// </summary>
	[ServiceContract]
	public interface IExternalMonitoringServiceV1
	{
		/// <summary>
		/// Vérifie que les services web répondent (la clé de contrôle écarte les appels d'un robot).
		/// </summary>
		/// <param name="controlKey">Clé de contrôle</param>
		/// <param name="domainId">Identifiant du domaine</param>
		/// <returns>"Ok", ou rien (réponse 404) si la clé est fausse</returns>
		[OperationContract]
		[WebGet(UriTemplate = "TestService?controlKey={controlKey}&domainId={domainId}")]
		string TestService(string controlKey, string domainId);
	}
}
