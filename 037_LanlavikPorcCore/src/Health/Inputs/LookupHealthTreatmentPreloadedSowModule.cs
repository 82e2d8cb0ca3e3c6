using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    /// <summary>
    ///     Sélection des truies pour les mises-bas préchargées pour un soin ponctuel
    /// </summary>
    public class LookupHealthTreatmentPreloadedSowModule : POCustomLookupModule<LookupHealthTreatmentPreloadedSowModule, HealthTreatmentBreeder, HealthTreatmentBreederView, Guid, HealthTreatmentBreederParams, HealthTreatmentBreederParamsView>
    {
        #region Properties

        /// <summary>
        ///     Gets the preferences à appliquer pour les batches (entrée d'atelier)
        /// </summary>
        public PreferenceInputFarm PreferenceInputFarm => BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;

        /// <summary>
        ///     Gets the right type of the batch.
        /// </summary>
        /// <value>
        ///     The right type of the batch.
        /// </value>
        public RightType BatchRightType
        {
            get
            {
                // This reads ProductionUnitId.Value, so a navigation context without a production
                // unit throws here.
                var ownerId = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
                // Batch rights are visible only when the unit's batch management mode is not 0.
                return RightTypeHelper.VisibilityToRightType((int) BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(ownerId).BatchesManagementMode != 0);
            }
        }
        #endregion

        #region methods

        public override void OnInitialized()
        {
            base.OnInitialized();
            // Hook the save and restore callbacks so the option survives navigation away and back.
            this.ViewManager.GetViewValues = this.SaveDataIntoView;
            this.ViewManager.SetViewValues = this.InitDataFromView;
        }

        /// <summary>
        ///     converti un element du cache de chaque module pour memoriser l'etat de la vue. Utilisé pour la restauration en
        ///     navigation
        /// </summary>
        private Dictionary<string, string> SaveDataIntoView()
        {
            // Only the "exclude sows to cull" option is saved. It is written with the invariant
            // culture as "True" or "False", which bool.Parse in InitDataFromView reads back.
            return new Dictionary<string, string> { { HealthTreatmentBreederParamsView.ExcludeSowsToCullProperty.Name, this.Params.UpdatingEntity.ExcludeSowsToCull.ToString(CultureInfo.InvariantCulture) } };
        }

        /// <summary>
        ///     initialise les données de chaque module à partir de données issues de la vue.
        /// </summary>
        private void InitDataFromView(Dictionary<string, string> data)
        {
            // If the saved state has no entry for the option, the current value is kept.
            if (data.ContainsKey(HealthTreatmentBreederParamsView.ExcludeSowsToCullProperty.Name))
            {
                // Wrap the change in BeginEdit and EndEdit so it goes through the params' edit
                // cycle like a user edit.
                this.Params.BeginEdit();
                this.Params.ExcludeSowsToCull = bool.Parse(data[HealthTreatmentBreederParamsView.ExcludeSowsToCullProperty.Name]);
                this.Params.EndEdit();
            }
        }

        /// <summary>
        ///     Recherche l'entité à partir de la clé
        /// </summary>
        /// <param name="key">clé de recherche</param>
        protected override HealthTreatmentBreeder KeyToEntity(Guid key)
        {
            return this.InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeder(key);
        }

        protected override IEnumerable<HealthTreatmentBreeder> LoadEntities()
        {
            Guid productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
            // Start with an empty list so the piglet branch can append pages with AddRange. The
            // sow branch replaces the whole result in one call.
            BusinessResult<List<HealthTreatmentBreeder>> businessResult = new BusinessResult<List<HealthTreatmentBreeder>> { Value = new List<HealthTreatmentBreeder>() };
            if (this.Params.Entity.IsForBreederHealthTreatment)
            {
                businessResult = ServiceProviderHelper<IBreederHealthTreatmentService>.Instance.LoadHealthTreatmentPreloadedSows(productionUnitId, this.Params.Entity, DateTime.Today);
            }
            else
            {
                PaginatedBusinessResult<string, List<HealthTreatmentBreeder>> paginatedBusinessResult = new PaginatedBusinessResult<string, List<HealthTreatmentBreeder>>();
                string nextKey = string.Empty;
                // Fetch piglet-treatment sows in pages of 800. Each call passes the key returned
                // by the previous page, starting from an empty key. The loop stops on the first
                // failed result or when the service returns no next key.
                do
                {
                    paginatedBusinessResult = ServiceProviderHelper<IPigletHealthTreatmentService>.Instance.LoadPigletHealthTraitementBreeders(UserContext.Current.Specification.Id, productionUnitId, base.Params.TreatmentDate, this.Params.Entity, nextKey, 800, DateTime.Today);
                    // Merge before testing IsSuccess so that a page's failure becomes part of the
                    // overall result and ends the loop.
                    businessResult.Merge(paginatedBusinessResult);
                    // An empty or null page adds nothing and leaves nextKey unchanged.
                    if (businessResult.IsSuccess && !paginatedBusinessResult.Value.IsNullOrEmpty<HealthTreatmentBreeder>())
                    {
                        businessResult.Value.AddRange(paginatedBusinessResult.Value);
                        nextKey = paginatedBusinessResult.NextKey;
                    }
                }
                while (businessResult.IsSuccess && paginatedBusinessResult.NextKey != null);
            }

            // Failures are passed to CheckBusinessResult before anything is cached. Only a
            // successful result with a list is cached and returned.
            this.CheckBusinessResult(businessResult);
            if (businessResult.IsSuccess && businessResult.Value != null)
            {
                foreach (HealthTreatmentBreeder healthTreatmentBreeder in businessResult.Value)
                {
                    // Each loaded sow is cached under the current production unit, so later
                    // lookups for this unit can use it.
                    this.InstanceFor<HealthTreatmentBreederDataProvider>().AddToCache(healthTreatmentBreeder, productionUnitId);
                }

                return businessResult.Value;
            }

            // On failure or a null list, return an empty list rather than null.
            return new List<HealthTreatmentBreeder>();
        }

        /// <summary>
        /// Récupère la clé pour l'entité fournie
        /// </summary>
        protected override Guid EntityToKey(HealthTreatmentBreeder entity)
        {
            // A null entity maps to Guid.Empty.
            return entity?.Id ?? Guid.Empty;
        }

        /// <summary>
        ///     Converti la vue en texte, afin de l'afficher dans l'edit. <br />
        ///     Cette méthode peut aussi servir à formatter le texte.
        /// </summary>
        /// <param name="view">Entité a convertir en texte d'affiche</param>
        protected override string ViewToText(HealthTreatmentBreederView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // The lookup edit shows the sow's register number.
            return view.RegisterNo;
        }
        #endregion
    }
}
