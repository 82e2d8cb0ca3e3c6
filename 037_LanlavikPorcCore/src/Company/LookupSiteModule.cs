/*
 * Lookup over sites keyed by Guid but displayed and typed by site number, listing only the sites
 * of the current user's farm group. Typed text matching no entry is first searched by number: an
 * existing site is returned with the value cancelled, a free number is validated by CompanyRule
 * against the licence country and then becomes a new site, which SaveNewEntity adds under the
 * user's farm group. Filtering runs with business error messages turned off.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using System.Windows;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data.Query;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Lookup des sites.
    /// </summary>
    public class LookupSiteModule : UICustomLookupModule<LookupSiteModule, Site, Guid>
    {
        #region KeyToEntity

        protected override Site KeyToEntity(Guid key)
        {
            BusinessResult<Site> brSite = this.InstanceFor<SiteDataProvider>(SiteDataProvider.Description).LoadSite(key);

            this.CheckBusinessResult(brSite);

            return brSite.Value;
        }

        #endregion

        #region LoadEntities

        protected override IEnumerable<Site> LoadEntities()
        {
            // Only sites of the current user's farm group are listed.
            BusinessResult<List<Site>> brSites= this.InstanceFor<SiteDataProvider>(SiteDataProvider.Description).LoadSites(UserContext.Current.UserFarmGroupId);
            this.CheckBusinessResult(brSites);

            // The value is returned after the check whether or not the load succeeded.
            return brSites.Value;
        }

        #endregion

        #region ViewToText

        protected override string ViewToText(EntityViewBase<Site> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // The display text is the site number, which is also what UnknownValueToNewEntity
            // searches on.
            return view.Entity.Number;
        }

        #endregion

        #region UnknownValueToNewEntity

        protected override Site UnknownValueToNewEntity(string text, Lanlavik.Windows.Lookups.Internal.UnknownValueToNewItemArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            Site newEntity = null;

            // Empty text returns null without cancelling the value.
            if (!string.IsNullOrEmpty(text))
            {
                // The typed text is looked up as a site number before any new site is considered.
                BusinessResult<Site> brSite = this.InstanceFor<SiteDataProvider>(SiteDataProvider.Description).LoadSite(text);

                // If this search fails, null is returned and CancelValue is not set.
                if (this.CheckBusinessResult(brSite))
                {
                    if (brSite.Value == null)
                    {
                        // The country code comes from the installed licence; merging the rule's
                        // result lets the next CheckBusinessResult report an invalid number.
                        brSite.Merge(CompanyRule.CheckSiteNumber(text, POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country)));

                        if (!this.CheckBusinessResult(brSite))
                        {
                            // A number rejected by the rule cancels the value and null is
                            // returned.
                            e.CancelValue = true;
                        }
                        else
                        {
                            // Only the Id and number are set on the new site.
                            newEntity = new Site()
                            {
                                Id = Guid.NewGuid(),
                                Number = text
                            };
                        }
                    }
                    else
                    {
                        // An existing site with that number is returned while CancelValue is set.
                        newEntity = brSite.Value;
                        e.CancelValue = true;
                    }
                }
            }

            return newEntity;
        }
        #endregion

        #region SaveNewEntity

        protected override void SaveNewEntity(Site newEntity)
        {
            // New sites are added under the same farm group that LoadEntities lists.
            this.InstanceFor<SiteDataProvider>(SiteDataProvider.Description).Add(newEntity, UserContext.Current.UserFarmGroupId);
        }

        #endregion

        #region Filter
        protected override IEnumerable<EntityViewBase<Site>> Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            options.WithErrorMessage = false; // pour ne pas afficher les erreurs métiers
            // The base filter runs with the options changed above.
            return base.Filter(param, options, out autocompletion);
        }
        #endregion
    }
}
