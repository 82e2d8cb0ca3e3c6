using System;
using System.Globalization;
using System.Net;
using System.ServiceModel.Web;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Monitoring;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Monitoring
{
	/// <summary>
	/// Implementation of the monitoring service
	/// </summary>
	public class ExternalMonitoringServiceV1 : IExternalMonitoringServiceV1
	{
		/// <summary>
		/// Control key to check that it's really power ui calling the service and not a bot
		/// </summary>
		private const string _monitoringControlKey = "<MONITORING_CONTROL_KEY>";


		/// <summary>
		/// Check that WCF api service is available, test the web services with a specific contract
		/// </summary>
		/// <param name="controlKey">Control key</param>
		/// <param name="domainId">Domain Id</param>
		/// <returns>OK</returns>
		public string TestService(string controlKey, string domainId)
		{
			// A wrong key gets the same 404 as a missing endpoint, so callers cannot tell that the
			// service exists.
			if (controlKey == _monitoringControlKey)
			{
				// Set context to make the call
				var context = new ExternalContextV1();
				// Throws on a non-numeric domainId, so a bad id fails the check instead of
				// returning "Ok".
				context.DomainId = int.Parse(domainId, CultureInfo.InvariantCulture);
				context.RadicalApplication = RadicalApplication.PO.ToString();
				context.DataSetLabel = String.Empty;
				context.Language = "fr-FR";
				// The DAL call below reads the domain and language from the current service
				// context, so it must be filled first.
				ServiceContext.Current.CopyFromExternalContext(context);
				string totalPage;

				// Call a service to test items
				PostalAddressDal.LoadCitiesPaginated("FR", 50000, null, out totalPage);
                return "Ok";
			}
			else
			{
				WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
				return null;
			}
		}
	}
}
