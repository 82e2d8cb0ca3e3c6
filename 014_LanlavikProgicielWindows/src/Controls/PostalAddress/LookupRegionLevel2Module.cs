/*
 * Backs a lookup control over second-level regions, sending loading, key resolution, filtering,
 * creation and saving to the location data provider that InstanceFor resolves. Before loading,
 * showing or filtering, it asks the provider which location kinds the country in
 * Params.CountryCodeISO supports. When a country code is set and RegionLevel2 is not among those
 * kinds, loading returns an empty list, showing is cancelled and filter errors are turned off.
 * Each load also recomputes RegionLevel2CodeRight from the entity's country. For Italian and Swiss
 * entries, the displayed text is the code instead of the name.
 */
using System.Collections.Generic;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Data.PostalAddress;
using System.Windows;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.Data.Query.Internal;
using Lanlavik.ComponentModel.Internal;
using Lanlavik.Data.Query;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Rights;
using System.ComponentModel;

namespace Lanlavik.Progiciel.Windows.Controls.PostalAddress
{
    /// <summary>
    /// Module de filtrage personnalisé pour les Départements (niveau 2)
    /// </summary>
    public class LookupRegionLevel2Module : UICustomLookupModule<LookupRegionLevel2Module, RegionLevel2, EntityViewBase<RegionLevel2>, string, LocationFilter, LocationFilterView>
    {
        /// <summary>
        /// Shared fallback that KeyToEntity returns for an unresolved key or for a region without a
        /// code.
        /// </summary>
        private static readonly RegionLevel2 _emptyRegion = new RegionLevel2();
        /// <summary>
        /// Bindable right on the module. It defaults to Update, and LoadEntities resets it on every
        /// load.
        /// </summary>
        public static readonly ViewValueProperty<UILookupModuleEntity<RegionLevel2, LocationFilter>, LookupRegionLevel2Module, RightType> RegionLevel2CodeRightProperty =
             new ViewValueProperty<UILookupModuleEntity<RegionLevel2, LocationFilter>, LookupRegionLevel2Module, RightType>("RegionLevel2CodeRight", RightType.Update);

        /// <summary>
        /// Permet de préciser les droits associés à la codification du département, pour des besoins d'administration des données
        /// </summary>
        public RightType RegionLevel2CodeRight
        {
            get { return this.GetValue(RegionLevel2CodeRightProperty); }
            set { this.SetValue(RegionLevel2CodeRightProperty, value); }
        }

        /// <summary>
        /// Charge les Départements (niveau 2)
        /// </summary>
        protected override IEnumerable<RegionLevel2> LoadEntities()
        {
            //S'il y a un code pays et que le pays ne gère pas les départements
            if (!string.IsNullOrEmpty(this.Params.CountryCodeISO) 
                && !this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal)
                    .GetLocationKindsForCountry(this.Params.CountryCodeISO).HasFlag(LocationKinds.RegionLevel2))
            {
                // Returns early without querying regions. An empty country code skips this check,
                // and loading goes ahead normally.
                return new List<RegionLevel2>();
            }

            var businessResult = this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).GetRegionsLevel2(this.Params.Entity, this.QueryParams);

            // Reset to Update on each load, so a previous TA country does not leave the right at
            // None. Only an entity whose country code maps to TargetCountries.TA gets None. The
            // check uses Params.Entity.CountryCodeISO rather than the Params.CountryCodeISO tested
            // above, and it runs before ThrowBusinessResult is called.
            RegionLevel2CodeRight = RightType.Update;
            if(EnumHelper.GetValueOfEnum<TargetCountries>(this.Params.Entity.CountryCodeISO) == TargetCountries.TA)
            {
                RegionLevel2CodeRight = RightType.None;
            }


            List<RegionLevel2> regions = businessResult.Value;
            this.ThrowBusinessResult(businessResult);
            // A null Value is replaced by an empty list, so callers can always enumerate the
            // result.
            if (regions == null)
            {
                regions = new List<RegionLevel2>();
            }

            return regions;
        }

        /// <summary>
        /// Récupération de l'entité à partir d'une clé
        /// </summary>
        protected override RegionLevel2 KeyToEntity(string key)
        {
            RegionLevel2 ret = null;
            try
            {
                // The department code is matched within the current entity's country only.
                var filter = new LocationFilter() { RegionLevel2Code = key, CountryCodeISO = this.Params.Entity.CountryCodeISO };
                var businessResult = this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).GetRegionLevel2(filter);
                ret = businessResult.Value;
                this.ThrowBusinessResult(businessResult);
            }
            finally
            {
                // This runs in finally, yet an exception thrown above still propagates. Only on
                // the normal path is a null result, or one with an empty Code, replaced by the
                // shared empty region.
                if (ret == null || string.IsNullOrEmpty(ret.Code))
                    ret = _emptyRegion;
            }
            return ret;
        }
        /// <summary>
        /// Récupération du texte d'une entité
        /// </summary>
        protected override string ViewToText(EntityViewBase<RegionLevel2> view)
        {
            var ret = this.InstanceOf(view).Name;

            // Gestion des provinces italiennes et des cantons suisses : pour revenir directement dans la saisie ville
            // il faut positionner le code de la province et pas le nom.
            if (this.InstanceOf(view).CountryCodeIso == "IT" || this.InstanceOf(view).CountryCodeIso == "it" || this.InstanceOf(view).CountryCodeIso == "CH"
                || this.InstanceOf(view).CountryCodeIso == "ch")
            {
                ret = this.InstanceOf(view).Code;
            }

            return ret;
        }

        protected override string EntityToKey(RegionLevel2 entity)
        {
            // Must match the RegionLevel2Code that KeyToEntity filters on, so keys resolve back to
            // the same department.
            return entity.Code;
        }

        protected override void OnShowing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancels showing the lookup under the same condition that makes LoadEntities return
            // nothing: a country code is set and its location kinds lack RegionLevel2.
            if (!string.IsNullOrEmpty(this.Params.CountryCodeISO) && !this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).GetLocationKindsForCountry(this.Params.CountryCodeISO).HasFlag(LocationKinds.RegionLevel2))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Demande de filtrage lors de la complétion avec l'utilisateur
        /// </summary>
        protected override IEnumerable<EntityViewBase<RegionLevel2>> Filter(QueryFilterParams param,
                    QueryFilterOptions options, out string autocompletion)
        {
            IEnumerable<EntityViewBase<RegionLevel2>> ret = null;
            autocompletion = null;
            var locationProvider = this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal);
            // Unlike LoadEntities, an unsupported country still queries the provider. Only the
            // error message is turned off in the options passed on.
            if (!string.IsNullOrEmpty(this.Params.CountryCodeISO) && !locationProvider.GetLocationKindsForCountry(this.Params.CountryCodeISO).HasFlag(LocationKinds.RegionLevel2))
            {
                options.WithErrorMessage = false;
            }

            var datas = locationProvider.FilterRegionsLevel2(param, options, out autocompletion);

            if (datas != null)
            {
                EntityViewBase<RegionLevel2> item = null;
                IList<EntityViewBase<RegionLevel2>> infoList = new List<EntityViewBase<RegionLevel2>>();
                foreach (var data in datas)
                {
                    // Items that do not adapt to an EntityViewBase of RegionLevel2 are dropped,
                    // not added as null.
                    item = this.AdapterFactory.GetAdapter(data, this) as EntityViewBase<RegionLevel2>;
                    if (item != null)
                    {
                        infoList.Add(item);
                    }
                }
                ret = infoList;
            }

            // Only a null provider result falls back to base.Filter, which then replaces
            // autocompletion; an empty list is kept.
            if (ret == null)
            {
                ret = base.Filter(param, options, out autocompletion);
            }

            return ret;
        }

        /// <summary>
        /// Création d'une entité à partir d'une valeur incorrecte
        /// </summary>
        protected override RegionLevel2 UnknownValueToNewEntity(string text)
        {
            // Only Name is set. Unlike the first-level module, no code is taken from the current
            // selection before the provider's CreateRegionLevel2 builds the returned entity.
            var ret = new RegionLevel2();
            ret.Name = text;
            return this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).CreateRegionLevel2(ret);
        }
        /// <summary>
        /// Demande de sauvegarde d'une entité créée à partir des saisie utilisateur
        /// </summary>
        protected override void SaveNewEntity(RegionLevel2 newEntity)
        {
            // The provider's save result goes through the same ThrowBusinessResult check that
            // loading and key lookups use.
            this.ThrowBusinessResult(this.InstanceFor<ILocationDataProviderBase>(LocationHelper.LocationDataProviderDescriptionInternal).SaveRegionLevel2(newEntity));
        }
    }
}
