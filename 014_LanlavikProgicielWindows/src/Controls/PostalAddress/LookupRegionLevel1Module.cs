/*
 * Backs a lookup control over first-level regions by sending every data operation to the location
 * data provider that InstanceFor resolves with the same internal description. Listing, key
 * resolution and autocompletion filtering all read from the provider. Text the user types that
 * matches no entry becomes a provider-created region, which is later passed back to the provider
 * for saving. Keys are region codes: EntityToKey yields Code, and KeyToEntity queries by that code
 * within the country of Params.Entity, so the two must stay consistent.
 */
using System.Collections.Generic;
using Lanlavik.Windows.Lookups;
using Lanlavik.Progiciel.Data.PostalAddress;
using System.Windows;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.Data.Query;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Progiciel.Windows.Controls.PostalAddress
{
    /// <summary>
    /// Module de filtrage personnalisé pour les Régions (niveau 1)
    /// </summary>
    public class LookupRegionLevel1Module : UICustomLookupModule<LookupRegionLevel1Module, RegionLevel1, string, LocationFilter>
    {
        /// <summary>
        /// One shared instance that KeyToEntity returns when a key resolves to nothing or to a
        /// region without a code, so callers get a non-null region instead of null.
        /// </summary>
        private static readonly RegionLevel1 _emptyRegion = new RegionLevel1();

        /// <summary>
        /// Charge les Régions (niveau 1)
        /// </summary>
        protected override IEnumerable<RegionLevel1> LoadEntities()
        {
            var businessResult = this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).GetRegionsLevel1(this.Params.Entity, this.QueryParams);
            List<RegionLevel1> regions = businessResult.Value;
            this.ThrowBusinessResult(businessResult);
            // A null Value is replaced by an empty list, so the lookup always receives something
            // it can enumerate.
            if(regions == null)
            {
                regions = new List<RegionLevel1>();
            }

            return regions;	
        }

        /// <summary>
        /// Récupération de l'entité à partir d'une clé
        /// </summary>
        protected override RegionLevel1 KeyToEntity(string key)
        {
            RegionLevel1 ret = null;

            try
            {
                // The code is matched only within the country of the current entity, so the same
                // code under another country is not found here.
                var filter = new LocationFilter() { RegionLevel1Code = key, CountryCodeISO=this.Params.Entity.CountryCodeISO };
                var businessResult = this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).GetRegionLevel1(filter);
                ret = businessResult.Value;
                this.ThrowBusinessResult(businessResult);
            }
            finally
            {
                // This runs in finally, but if the provider call or ThrowBusinessResult throws,
                // the exception still propagates. Only on the normal path is a null result, or one
                // with an empty Code, replaced by the shared empty region.
                if (ret == null || string.IsNullOrEmpty(ret.Code))
                    ret = _emptyRegion;
            }
            return ret;
        }
        /// <summary>
        /// Récupération du texte d'une entité
        /// </summary>
        protected override string ViewToText(EntityViewBase<RegionLevel1> view)
        {
            return this.InstanceOf(view).Name;
        }
        protected override string EntityToKey(RegionLevel1 entity)
        {
            // Must return the same value that KeyToEntity filters on as RegionLevel1Code, or a
            // round trip from entity to key and back will not find the entity.
            return entity.Code;
        }
        /// <summary>
        /// Création d'une entité à partir d'une valeur incorrecte
        /// </summary>
        protected override RegionLevel1 UnknownValueToNewEntity(string text)
        {
            var currentManager = ((ILookupModule)this).CurrentManager;
            var ret = new RegionLevel1();
            var key = string.Empty;
            // The code comes from the current selection only when exactly one key is selected;
            // with no selection or several keys it stays empty. Example: one selected key 13 and
            // typed text X give Code "13" and Name "X".
            if (currentManager != null && currentManager.SelectedKeys != null && currentManager.SelectedKeys.Count == 1)
                key = currentManager.SelectedKeys[0].ToString();
            ret.Code = key;
            ret.Name = text;
            // The method returns what the provider's CreateRegionLevel1 builds from this template,
            // not the template itself.
            return this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).CreateRegionLevel1(ret);
        }
        /// <summary>
        /// Demande de sauvegarde d'une entité créée à partir des saisie utilisateur
        /// </summary>
        protected override void SaveNewEntity(RegionLevel1 newEntity)
        {
            this.ThrowBusinessResult(this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).SaveRegionLevel1(newEntity));
        }
        /// <summary>
        /// Demande de filtrage lors de la complétion avec l'utilisateur
        /// </summary>
        protected override IEnumerable<EntityViewBase<RegionLevel1>> Filter(QueryFilterParams param,
                    QueryFilterOptions options, out string autocompletion)
        {
            IEnumerable<EntityViewBase<RegionLevel1>> ret = null;
            autocompletion = null;

            var datas = this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).FilterRegionsLevel1(param, options, out autocompletion);

            if (datas != null)
            {
                EntityViewBase<RegionLevel1> item = null;
                IList<EntityViewBase<RegionLevel1>> infoList = new List<EntityViewBase<RegionLevel1>>();
                foreach (var data in datas)
                {
                    // Items whose adapter is not an EntityViewBase of RegionLevel1 are skipped
                    // instead of being added as null.
                    item = this.AdapterFactory.GetAdapter(data, this) as EntityViewBase<RegionLevel1>;
                    if (item != null)
                    {
                        infoList.Add(item);
                    }
                }
                ret = infoList;
            }

            // Only a null provider result falls back to the base filter, which also overwrites
            // autocompletion; an empty list is returned as it is.
            if (ret == null)
            {
                ret = base.Filter(param, options, out autocompletion);
            }

            return ret;
        }
    }
}
