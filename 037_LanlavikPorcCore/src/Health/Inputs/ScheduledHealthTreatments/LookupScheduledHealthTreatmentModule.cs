/*
 * Loads the scheduled health treatments for the lookup page by page from the service and collects
 * them, with their treatment breeders, into one ScheduledHealthTreatmentLoaded. That object is
 * kept on the module so KeyToEntity can turn selected keys back into entities. KeyToEntity
 * therefore only finds entities after LoadEntities has run, and returns a blank entity otherwise.
 * The loaded treatments and breeders are also pushed into the data provider caches, and batch
 * visibility follows the production unit's batch management preference.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetail;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// Classe représentant le module de la fenêtre de recherche des plans sanitaires.
    /// </summary>
    public class LookupScheduledHealthTreatmentModule : POCustomLookupModule<LookupScheduledHealthTreatmentModule, ScheduledHealthTreatment, ScheduledHealthTreatmentView, ScheduledHealthTreatmentKey, ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView>
    {
        #region Propriétés

        public NavigationContext CurrentNavigationContext
        {
            get
            {
                // Read anew on every access, so FarmGroupId and ProductionUnitId always reflect
                // the current navigation.
                return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }


        /// <summary>
        /// Retourne le drapeau spécifiant si la gestion des bandes est active.
        /// </summary>
        /// <value>Le drapeau spécifiant si la gestion des bandes est active.</value>
        public RightType BatchRightType
        {
            get
            {
                // Batch fields are visible for any mode other than Unmanaged; GetValueOrDefault
                // avoids an exception when no production unit is selected.
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault()).BatchesManagementMode != BatchesManagementMode.Unmanaged);
            }
        }


        /// <summary>
        /// Obtient ou définit les programmations chargées.
        /// </summary>
        public ScheduledHealthTreatmentLoaded ScheduledHealthTreatmentLoaded
        {
            get;
            set;
        }


        #endregion Propriétés

        #region Méthodes

        /// <summary>
        /// Retourne la clé d'une vue.
        /// </summary>
        /// <param name="entity">La vue.</param>
        /// <returns>ScheduledHealthTreatmentKey</returns>
        protected override ScheduledHealthTreatmentKey EntityToKey(ScheduledHealthTreatment entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            // The entity's own key is used, so it must match the dictionary keys filled in
            // LoadEntities.
            return entity.Key;
        }


        /// <summary>
        /// Retourne les vues à partir des clés.
        /// </summary>
        /// <param name="key">La clé.</param>
        /// <returns>ScheduledHealthTreatment</returns>
        protected override ScheduledHealthTreatment KeyToEntity(ScheduledHealthTreatmentKey key)
        {
            // Fallback: when nothing is loaded yet or the key is unknown, a new empty entity is
            // returned instead of null.
            var entity = new ScheduledHealthTreatment();

            if (this.ScheduledHealthTreatmentLoaded != null && this.ScheduledHealthTreatmentLoaded.ScheduledHealthTreatments.ContainsKey(key))
            {
                entity = this.ScheduledHealthTreatmentLoaded.ScheduledHealthTreatments[key];
            }

            return entity;
        }


        /// <summary>
        /// Charge les données.
        /// </summary>
        /// <returns>ScheduledHealthTreatment</returns>
        protected override IEnumerable<ScheduledHealthTreatment> LoadEntities()
        {
            var scheduledHealthTreatmentLoaded = new ScheduledHealthTreatmentLoaded();
            // Starts as an empty result only so that its NextKey can be passed as the starting key
            // of the first request.
            var breederResult = new PaginatedBusinessResult<ScheduledHealthTreatmentKey?, ScheduledHealthTreatmentLoaded>();

            // Keeps fetching while the service reports another page and the last call succeeded;
            // on failure, pages already gathered are still used.
            do
            {
                // Each call asks for at most 500 treatments as of today, continuing from the
                // previous page's NextKey.
                breederResult = ServiceProviderHelper<IScheduledHealthTreatmentService>.Instance.LoadScheduledHealthTreatments(this.CurrentNavigationContext.FarmGroupId.Value, this.Params.UpdatingEntity.ProductionUnitId, this.Params.UpdatingEntity, DateTime.Today, 500, breederResult.NextKey);

                // Entries are merged only from successful pages.
                if (breederResult.IsSuccess)
                {
                    foreach (var scheduledHealthTreatment in breederResult.Value.ScheduledHealthTreatments)
                    {
                        scheduledHealthTreatmentLoaded.ScheduledHealthTreatments.Add(scheduledHealthTreatment.Key, scheduledHealthTreatment.Value);
                    }

                    foreach (var breeder in breederResult.Value.HealthTreatmentBreeders)
                    {
                        scheduledHealthTreatmentLoaded.HealthTreatmentBreeders.Add(breeder.Key, breeder.Value);
                    }
                }

            } while (breederResult.NextKey.HasValue && breederResult.IsSuccess);

            // Stored so that KeyToEntity can resolve keys against the whole loaded set.
            this.ScheduledHealthTreatmentLoaded = scheduledHealthTreatmentLoaded;

            // Caches all treatments in the data provider so other modules can reuse them without
            // reloading.
            this.InstanceFor<ScheduledHealthTreatmentDataProvider>(ScheduledHealthTreatmentDataProvider.Description).AddToCache(scheduledHealthTreatmentLoaded.ScheduledHealthTreatments.Values);

            foreach (var breeder in scheduledHealthTreatmentLoaded.HealthTreatmentBreeders.Values)
            {
                // Each breeder is cached under the current production unit, or the default id when
                // none is set.
                this.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description)
                    .AddToCache(breeder, this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
            }

            // The returned items come from the same dictionary that KeyToEntity reads.
            return scheduledHealthTreatmentLoaded.ScheduledHealthTreatments.Values;
        }


        #endregion Méthodes
    }
}
