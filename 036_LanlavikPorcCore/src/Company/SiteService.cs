/*
 * Exposes site operations as a service that scopes each call to the current context's domain and
 * passes the work to SiteDal, returning its result unchanged. Adding and updating a site also pass
 * a country code that POCountryHelper derives from the installed licence's country.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Web;

using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Company
{
    public class SiteService : ServiceBase, ISiteService
    {
        #region ISiteService Membres

        public BusinessResult<List<Site>> LoadSites()
        {
            return SiteDal.LoadSites(ServiceContext.Current.DomainId);
        }

        public BusinessResult<List<Guid>> LoadSiteIds(Guid farmGroupId)
        {
            return SiteDal.LoadSiteIds(ServiceContext.Current.DomainId, farmGroupId);
        }

        public BusinessResult<List<Guid>> DeleteSites(List<Guid> ids)
        {
            return SiteDal.DeleteSites(ServiceContext.Current.DomainId, ids);
        }

        public BusinessResult AddSite(Site site)
        {
            // The installed licence is cast to InstalledLicenceBase to read its country, so a
            // licence object of any other type makes this explicit cast throw
            // InvalidCastException.
            return SiteDal.AddSite(ServiceContext.Current.DomainId, site, POCountryHelper.GetCountryCode(((InstalledLicenceBase)ServiceContext.Current.InstalledLicence).Country));
        }

        public BusinessResult UpdateSite(Site site)
        {
            return SiteDal.UpdateSite(ServiceContext.Current.DomainId, site, POCountryHelper.GetCountryCode(((InstalledLicenceBase)ServiceContext.Current.InstalledLicence).Country));
        }

        #endregion
    }
}
