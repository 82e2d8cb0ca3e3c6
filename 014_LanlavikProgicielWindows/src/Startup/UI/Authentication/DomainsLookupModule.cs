/*
 * Lists the domains open to the client whose id is in Params.Entity.IdClient. LoadEntities fetches
 * and sorts them through DomainsDataProvider.GetDomains, which also writes two flags by out
 * argument. The column visibility properties read those flags, so they reflect data only after a
 * load. KeyToEntity resolves a single key through GetDomainFromKey, which checks that provider's
 * cache before querying. Both providers are resolved lazily with InstanceFor and then kept.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Domain;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data.Internal;
using System.Collections;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Module permettant la sélection d'un domaine
    /// </summary>
    public class DomainsLookupModule : UICustomLookupModule<DomainsLookupModule, UIDomainLocation, EntityKey, DomainParams>
    {
        #region Fields

        private IDomainsProvider _domainsProvider;
        private IApplicationInfoProvider _applicationInfoProvider;

        /// <summary>
        /// Both flags are false until LoadEntities runs, and each later load overwrites them.
        /// </summary>
        private bool _showDataSetLabelColumn = false;
        private bool _showCustomLabelColumn = false;

        #endregion

        #region Properties
        protected IDomainsProvider DomainsProvider
        {
            get
            {
                if (_domainsProvider == null)
                {
                    _domainsProvider = InstanceFor<IDomainsProvider>(IProvidersHelper.IDomainsProviderDescription);
                }
                return _domainsProvider;
            }
        }

        protected IApplicationInfoProvider ApplicationInfoProvider
        {
            get
            {
                if (_applicationInfoProvider == null)
                {
                    // Resolves the concrete ApplicationInfoProvider by its description and stores
                    // it behind the interface.
                    _applicationInfoProvider = InstanceFor<ApplicationInfoProvider>(Lanlavik.Progiciel.Windows.Startup.ApplicationInfoProvider.Description);
                }
                return _applicationInfoProvider;
            }
        }
        #endregion Properties

        #region Methods

        protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<UIDomainLocation> view)
        {
            return view.Entity.Name;
        }

        protected override IEnumerable<UIDomainLocation> LoadEntities()
        {
            BusinessResult businessResult;

            IEnumerable<UIDomainLocation> locationsList = InstanceFor<DomainsDataProvider>(DomainsDataProvider.Description)
                .GetDomains(Params.Entity.IdClient, DomainsProvider, ApplicationInfoProvider.ApplicationInfo,
                out this._showDataSetLabelColumn, out this._showCustomLabelColumn, out businessResult);
            // The business result is checked before the list is sorted or returned.
            this.CheckBusinessResult(businessResult);
            if (locationsList != null)
            {
                if (this._showDataSetLabelColumn)
                {
                    // Sorts by dataset label, then by name. For example, (B,"x"), (A,"z"), (A,"y")
                    // become A/y, A/z, B/x. The default string comparer places null labels first.
                    return locationsList.OrderBy(x => x.DataSetLabel).ThenBy(x => x.Name);
                }
                else
                {
                    return locationsList.OrderBy(x => x.Name);
                }
            }
            // Reached only when the provider call yields no list.
            return null;
        }

        protected override UIDomainLocation KeyToEntity(EntityKey key)
        {
            // Looks up the provider instance on every call and passes the same client id and
            // providers that LoadEntities uses.
            return this.InstanceFor<DomainsDataProvider>(DomainsDataProvider.Description)
                       .GetDomainFromKey(key, this.Params.Entity.IdClient, this.DomainsProvider, this.ApplicationInfoProvider.ApplicationInfo);
        }

        public Visibility DataSetLabelColumnVisibility
        {
            get
            {
                // Needs both the startup setting and a loaded domain that has a dataset label.
                // Otherwise it returns Hidden, which keeps the column's space.
                if (Application.Current.StartupManager.InstanceFor<UIAuthenticationInputProvider>
                    (UIAuthenticationInputProvider.Description).ShowDatasetLabels
                    && _showDataSetLabelColumn)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public Visibility VersionBaseColumnVisibility
        {
            get
            {
                // Depends only on the startup setting and not on the loaded data.
                if (Application.Current.StartupManager.InstanceFor<UIAuthenticationInputProvider>
                    (UIAuthenticationInputProvider.Description).ShowDatabaseVersions)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        public Visibility CustomLabelColumnVisibility
        {
            get
            {
                // The flag is true only when the last load found a domain with a custom label.
                if (_showCustomLabelColumn)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }
        #endregion methods
    }

    /// <summary>
    /// Carries the client id that both LoadEntities and KeyToEntity pass to the data provider.
    /// </summary>
    public class DomainParams
    {
        public string IdClient
        {
            get;
            set;
        }
    }
}
