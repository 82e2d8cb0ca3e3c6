/*
 * Provides the users of one domain as a fully cached set of User entities keyed by Guid. The base
 * class calls LoadEntities to fill the cache. That method asks the domains provider, resolved
 * through InstanceFor, for the root users of Domain. GetCacheDescription returns the one static
 * transient description shared by all instances.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
    using Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Progiciel.Startup;

    public class UserDataProvider : FullCachedBusinessDataProviderBase<UserDataProvider, Guid, User>
    {
        private DomainDescription _domain;

        #region Méthodes surchargées

        /// <summary>
        /// Throws ArgumentException when no domains provider resolves. Otherwise br ends up as the
        /// provider's own result, and a null user list becomes an empty list, so callers never get
        /// null.
        /// </summary>
        protected override IEnumerable<User> LoadEntities(out BusinessResult br)
        {
            IEnumerable<User> users = null;
            br = new BusinessResult();

            if (this.DomainsProvider != null)
            {
                // Domain is passed as it stands; this class does not check it here.
                users = this.DomainsProvider.GetRootUsersInDomain(Domain, out br);
            }
            else
            {
                throw new ArgumentException("DomainProvider null");
            }

            if (users == null)
            {
                users = new List<User>();
            }

            return users;
        }

        protected override CacheDescription<Guid, User> GetCacheDescription()
        {
            return EntityCacheDescription;
        }

        #endregion

        #region Public properties

        public DomainDescription Domain
        {
            get { return this._domain; }
            set { this._domain = value; }
        }

        public IDomainsProvider DomainsProvider
        {
            get
            {
                return this.InstanceFor<IDomainsProvider>(IProvidersHelper.IDomainsProviderDescription);
            }
        }
        #endregion

        /// <summary>
        /// Static, so every UserDataProvider instance returns this same object from
        /// GetCacheDescription.
        /// </summary>
        public static readonly CacheDescription<Guid, User> EntityCacheDescription = new CacheDescription<Guid, User>(ObjectScope.Transient);
    }
}
