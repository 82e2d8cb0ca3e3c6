using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.InputSite;
using Lanlavik.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Company
{
	/// <summary>Input site module.</summary>
	public class InputSiteModule : POInputListModule<Site, SiteView>
	{
		#region Constructeur
		/// <summary>Constructeur de <see cref="InputSiteModule"/></summary>
        public InputSiteModule()
			: base(UIListModuleOptions.ItemSaveMode)
		{ }
		#endregion Constructeur

		#region Surcharges
		/// <summary>Charge les données</summary>
		/// <returns>BusinessResult</returns>
        protected override BusinessResult<IList<Site>> Load()
        {
            BusinessResult<IList<Site>> br = new BusinessResult<IList<Site>>();

            // The sites come straight from the service, with no farm filter, so every site it
            // returns is listed.
            BusinessResult<List<Site>> brSites = ServiceProviderHelper<ISiteService>.Instance.LoadSites();

            br.Merge(brSites);
            // The value is copied even when the merged result holds errors, so a failed load can
            // still return a partial or null list.
            br.Value = brSites.Value;

            return br;
        }

        /// <summary>Ajout d'un elemnt</summary>
        /// <param name="entity">L'élement à ajouter</param>
        /// <returns></returns>
        protected override BusinessResult Add(Site entity)
        {
            return ServiceProviderHelper<ISiteService>.Instance.AddSite(entity);
        }

        /// <summary>Met à jour un élément</summary>
        /// <param name="entity">l'élement contenant les mises à jour de propriétés</param>
        /// <returns>BusinessResult</returns>
        protected override BusinessResult Update(Site entity)
        {
            return ServiceProviderHelper<ISiteService>.Instance.UpdateSite(entity);
        }

        /// <summary>Suppression d'une liste d'elements</summary>
        /// <param name="entities">La liste des éléments à supprimer</param>
        /// <returns>BusinessResult</returns>
        protected override BusinessResult<IList<Site>> Delete(IList<Site> entities)
        {
            BusinessResult<IList<Site>> br = new BusinessResult<IList<Site>>();

            var ids = from entity in entities
                      select entity.Id;

            // Deletion is done by Id only; the service reports which Ids it actually removed.
            var brDelete = ServiceProviderHelper<ISiteService>.Instance.DeleteSites(ids.ToList());

            br.Merge(brDelete);

            if (brDelete.IsSuccess && brDelete.Value != null)
            {
                // Only the sites the service reports as deleted are returned; with no reported
                // Ids, Value stays at its default.
                br.Value = entities.Where<Site>(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }
            return br;
        }

		/// <summary>Retourne la chaine de caractére correspondant à l'entite</summary>
        /// <param name="entity">L'entité dont il faut retourner le numéro</param>
        /// <returns>la chaine correspondant à l'entité</returns>
        protected override string EntityToText(Site entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            // Sites are shown by Number, not by a name.
            return entity.Number;
        }
		#endregion Surcharges
	}
}
