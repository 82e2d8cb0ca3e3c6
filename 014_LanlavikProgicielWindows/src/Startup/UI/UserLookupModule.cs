/*
 * Lookup module for User entities keyed by Guid. Loading and key resolution go to a
 * UserDataProvider obtained through InstanceFor. Each BusinessResult it returns is handed to
 * ThrowBusinessResult before any result goes back. Entries are shown as first name, last name and
 * login.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
    using Data;
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Lookups;

    public class UserLookupModule : UICustomLookupModule<UserLookupModule, User, Guid>
    {
        public UserDataProvider UsersProvider
        {
            get
            {
                return this.InstanceFor<UserDataProvider>(UserDataProvider.Description);
            }
        }

        protected override User KeyToEntity(Guid key)
        {
            var br = new BusinessResult();
            User entity = null;

            // The entity comes straight from the provider's cache lookup. This module adds nothing
            // to it beyond passing br on.
            entity = this.UsersProvider.KeyToEntity(key, out br);

            this.ThrowBusinessResult(br);

            return entity;
        }

        protected override IEnumerable<User> LoadEntities()
        {
            var br = new BusinessResult();
            IEnumerable<User> users = this.UsersProvider.GetEntities(out br);

            // A null list is replaced before ThrowBusinessResult runs, so the value returned from
            // this method is never null.
            if (users == null)
            {
                users = new List<User>();
            }
            this.ThrowBusinessResult(br);

            return users;
        }

        protected override string ViewToText(EntityViewBase<User> view)
        {
            if (view != null)
            {
                // For first name A, last name B and login c, this gives "A B (c)". Formatting uses
                // the installed UI culture, and a null view gives an empty string.
                return string.Format(CultureInfo.InstalledUICulture, "{0} {1} ({2})", view.Entity.FirstName, view.Entity.LastName, view.Entity.Login);
            }

            return string.Empty;
        }
    }
}
