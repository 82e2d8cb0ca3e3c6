/*
 * Resolves nullable integer keys to domain descriptions loaded for one server instance and
 * database, and shows a domain as its name. Loaded domains are cached in one field: a key lookup
 * loads them only while that field is null, while each LoadEntities call reloads and replaces it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;


namespace Lanlavik.Zenrolin.Common
{
    public class DomainsLookupParams
    {
        /// <summary>
        /// Obtient ou définit l'instance du serveur.
        /// </summary>
        public string ServerInstance { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la base de données.
        /// </summary>
        public string DatabaseName { get; set; }
    }

    public class DomainsLookupModule : UICustomLookupModule<DomainsLookupModule, DomainDescription, int?, DomainsLookupParams>
    {
        private IEnumerable<DomainDescription> _descriptions;

        /// <summary>
        /// A null key returns null without loading anything; otherwise the first cached domain with
        /// a matching Id is returned, or null when none matches.
        /// </summary>
        protected override DomainDescription KeyToEntity(int? key)
        {
            if (key.HasValue)
            {
                if (_descriptions == null)
                {
                    _descriptions = this.LoadEntities();
                }
                if (_descriptions != null)
                {
                    return _descriptions.FirstOrDefault(domain => domain.Id == key.Value);
                }
            }

            return null;
        }

        protected override string ViewToText(EntityViewBase<DomainDescription> view)
        {
            if (view == null)
            {
                return String.Empty;
            }

            return view.Entity.Name;
        }

        /// <summary>
        /// Also replaces the cache read by KeyToEntity, so later key lookups use the most recent
        /// load.
        /// </summary>
        protected override IEnumerable<DomainDescription> LoadEntities()
        {
            _descriptions = DomainSqlHelper.GetDomainsOfBase(this.Params.Entity.ServerInstance, this.Params.Entity.DatabaseName);
            return _descriptions;
        }

    }
}
