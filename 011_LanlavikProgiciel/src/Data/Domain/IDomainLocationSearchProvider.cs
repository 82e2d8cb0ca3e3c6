/*
 * Looks up DomainLocation entries across several data sources. The overloads narrow the search by
 * domain id, by client id, or by dataset label and client id. GetApplicationDomain returns a
 * single location, and GetDomainOccurences lists one domain's locations under a dataset label.
 */
using System.Collections.Generic;

namespace Lanlavik.Progiciel.Data.Domain
{
	public interface IDomainLocationSearchProvider
	{
		IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName);

		IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, int domainId);

		IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, string clientId);

		IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, string dataSetLabel, string clientId);

		DomainLocation GetApplicationDomain(string[] dataSources, string applicationName, string dataSetLabel, int domainId);

		IEnumerable<DomainLocation> GetDomainOccurences(string[] dataSources, string datasetLabel, int domainId);
	}
}
