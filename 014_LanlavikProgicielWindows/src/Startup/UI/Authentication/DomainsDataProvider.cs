using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using System.Data.Common;
using Lanlavik.Progiciel.Security;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Diagnostics;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Data provider for domains related functions.
    /// </summary>
    public class DomainsDataProvider: BusinessDataProviderBase
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static BusinessDataProviderDescription<DomainsDataProvider> Description = new BusinessDataProviderDescription<DomainsDataProvider>(ObjectScope.PerOwner);

        #region attributs

        private static readonly CacheDescription<EntityKey, UIDomainLocation> DomainsCacheDescription = new CacheDescription<EntityKey, UIDomainLocation>(ObjectScope.PerOwner);
        
        private Cache<EntityKey,UIDomainLocation> DomainsEntityCache
        {
            get
            {
                return InstanceFor<Cache<EntityKey, UIDomainLocation>>(DomainsCacheDescription);
            }
        }

        #endregion   

        /// <summary>
        /// Gets a domain location from its entity key
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="domainsProvider"></param>
        /// <param name="applicationInfo"></param>
        /// <returns></returns>
        public UIDomainLocation GetDomainFromKey(EntityKey key, string clientId, IDomainsProvider domainsProvider, ApplicationDescription applicationInfo)
        {
            BusinessResult br;
            UIDomainLocation domainLocation = null;
            // The cache is checked first, so a key found there never reaches the domains provider.
            DomainsEntityCache.TryGetByTechnicalKey(key, out domainLocation);

            if (domainLocation == null)
            {
                // On a cache miss the whole domain list is fetched again; br is filled but not
                // checked here.
                IEnumerable<DomainContextInformation> domains = domainsProvider.GetApplicationDomainsList(clientId, applicationInfo, out br);
                if (domains != null)
                {
                    // A match needs both the Id and the DataSetLabel, so the same id under two
                    // datasets gives two separate domains. Both key parts are cast, so the key
                    // must hold an int Id and a string DataSetLabel.
                    IEnumerable<DomainContextInformation> manageDomains = domains.Cast<DomainContextInformation>().Where(
                        domainContext => (domainContext.DomainLocation.Id == (int)key["Id"] && domainContext.DomainLocation.DataSetLabel == (string)key["DataSetLabel"]));
                    if (EnumerableHelper.IsEmpty(manageDomains) == false)
                    {
                        domainLocation = new UIDomainLocation(applicationInfo, manageDomains.First().DomainLocation, Application.Current.GetDomainTextDescription(manageDomains.First()));
                        domainLocation.CustomLabel = manageDomains.First().CustomLabel;
                        // Only the domain that was found is cached. A lookup that finds nothing
                        // returns null and caches nothing, so the next call asks the provider
                        // again.
                        DomainsEntityCache.Add(key, domainLocation);
                    }
                }
            }

            return domainLocation;
        }

        /// <summary>
        /// Retrieves all domains that the given user can access
        /// </summary>
        /// <param name="clientId">The client to authorize.</param>
        /// <param name="domainsProvider">Technical domains provider used to retrieve domains locations (user locations) </param>
        /// <param name="applicationInfo">Informations about business application</param>
        /// <param name="showDataSetLabelColumn">Indicates whether the dataset label colum should be shown</param>
        /// <param name="showCustomLabelColumn">Indicates whether the user defined label colmun should be shwon</param>
        /// <param name="br">Already added to success</param>        
        /// <returns></returns>
        public IEnumerable<UIDomainLocation> GetDomains(string clientId, IDomainsProvider domainsProvider, ApplicationDescription applicationInfo, out bool showDataSetLabelColumn, out bool showCustomLabelColumn, out BusinessResult br)
        {
            // Only the provider is checked for null. A null domain list returned by it gives an
            // empty result.
            if (domainsProvider == null)
            {
                throw new ArgumentNullException("domainsProvider");
            }
            IEnumerable<DomainContextInformation> domains = domainsProvider.GetApplicationDomainsList(clientId, applicationInfo, out br);
            // Both flags start false and only turn true; any single domain with a label is enough
            // to show its column.
            showDataSetLabelColumn = false;
            showCustomLabelColumn = false;

            //Converstion en DomainLocation
            UIDomainLocation domainLocation = null;
            List<UIDomainLocation> domainLocationsList = new List<UIDomainLocation>();
            foreach (DomainContextInformation domainContext in domains ?? Enumerable.Empty<DomainContextInformation>())
            {
                // A domain id of -1 means a placeholder entry, which is left out of the list and
                // the cache.
                if (domainContext.DomainId != -1)
                {
                    domainLocation = new UIDomainLocation(applicationInfo, domainContext.DomainLocation, Application.Current.GetDomainTextDescription(domainContext));
                    domainLocationsList.Add(domainLocation);

                    // Contains uses the equality of UIDomainLocation to avoid adding a duplicate
                    // to the cache.
                    if (!DomainsEntityCache.Values.Contains(domainLocation))
                    {
                        DomainsEntityCache.Add(EntityKey.GetKey(domainLocation), domainLocation);
                    }

                    if (!string.IsNullOrEmpty(domainContext.DataSetLabel))
                    {
                        showDataSetLabelColumn = true;
                    }
                    if (!string.IsNullOrEmpty(domainContext.CustomLabel))
                    {
                        showCustomLabelColumn = true;
                        // The custom label is copied only when it is not empty, so a cached
                        // instance keeps its old label when the new one is empty.
                        domainLocation.CustomLabel = domainContext.CustomLabel;
                    }
                }
            }

            return domainLocationsList;
        }
    }
}
