/*
 * Serves a lookup of cross-breed repository entries for the current navigation context.
 * KeyToEntity loads one entry for the current farm, and LoadEntities loads the list and filters it
 * by the Utilization in Params.UpdatingEntity. IsUsed decides that filter: it maps the entry's
 * mother, father and child repository breed ids to farm breeds, then looks for a cross breed of
 * the production unit with those three breeds. The right-type properties and OnInitialize both
 * scan the production unit's cross-breed repositories with GetEntities. The label properties pick
 * resource text by identification kind.
 */
#region Lanlavik Code Data

using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
#endregion

namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Module CrossBreed.
    /// </summary>
    public class LookupRepositoryCrossBreedModule :
            POCustomLookupModule<LookupRepositoryCrossBreedModule, RepositoryCrossBreed,
            Lists.InputCrossBreed.RepositoryCrossBreedView, RepositoryConceptEntityKey, RepositoryCrossBreedParams,
            Lists.InputCrossBreed.RepositoryCrossBreedParamsView>
    {
       
        #region Methods

        /// <summary>
        /// Loads the entity corresponding to a key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override RepositoryCrossBreed KeyToEntity(RepositoryConceptEntityKey key)
        {
            // FarmId may be null; it is passed to LoadEntity as it is.
            Guid? currentFarmId = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId;
            BusinessResult<RepositoryCrossBreed> result = InstanceFor<RepositoryCrossBreedDataProvider>().LoadEntity(key, currentFarmId);
            // The bool returned by CheckBusinessResult is not used here, so result.Value is
            // returned whatever the check reports.
            CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Load the entities
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<RepositoryCrossBreed> LoadEntities()
        {
            BusinessResult result = new BusinessResult();
            // The out parameter replaces the BusinessResult created on the line above.
            var repositocryCrossBreedes = InstanceFor<RepositoryCrossBreedDataProvider>().GetEntities(Params.UpdatingEntity, out result);

            // The filter is added only when the check passes; otherwise the unfiltered sequence is
            // returned.
            if (CheckBusinessResult(result))
                repositocryCrossBreedes = repositocryCrossBreedes.Where( item =>
                    {
                        // The Where runs lazily, so IsUsed, with its two loads per item, runs only
                        // when the caller enumerates. Example: an entry whose three breeds match a
                        // production-unit cross breed is kept under Input, dropped under Output
                        // and kept under All.
                        if (Params.UpdatingEntity.Utilization != Utilization.All)
                        {
                            if (Params.UpdatingEntity.Utilization == Utilization.Input && IsUsed(item))
                                return true;

                            if (Params.UpdatingEntity.Utilization == Utilization.Output && !IsUsed(item))
                                return true;

                            // Any Utilization other than All, Input or Output drops every item.
                            return false;
                        }
                        return true;
                    });
            return repositocryCrossBreedes;
        }

        /// <summary>
        /// Check if an entity is used
        /// </summary>
        /// <param name="repositoryCrossBreed"></param>
        /// <returns></returns>
        private bool IsUsed(RepositoryCrossBreed repositoryCrossBreed)
        {
            CrossBreedDataProvider crossBreedDataProvider = InstanceFor<CrossBreedDataProvider>();

            // ProductionUnitId.Value throws when the context has no production unit. A failed or
            // empty load makes every entry count as unused.
            var crossBreedResult = crossBreedDataProvider.LoadCrossBreeds(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value, false);

            if (!crossBreedResult.IsSuccess || crossBreedResult.Value.IsNullOrEmpty())
                return false;

            // A missing FarmId falls back to its default through GetValueOrDefault instead of
            // throwing.
            var breedResult = ServiceProviderHelper<IBreedService>.Instance.LoadBreeds(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.GetValueOrDefault(), BreedPart.MotherFather);

            if (!breedResult.IsSuccess || breedResult.Value.IsNullOrEmpty())
                return false;

            // A breed matches when any of its concept links has the same RepositoryId and key Id
            // as the entry's mother id. The first matching breed wins, and each link is assumed to
            // have a Key value. The father and child lookups below follow the same rule.
            Breed motherBreed = breedResult.Value.FirstOrDefault(item => item.RepositoryConceptLinks.Links.Any(link => link.RepositoryId == repositoryCrossBreed.MotherRepositoryBreedId.RepositoryId && link.Key.Value.Id == repositoryCrossBreed.MotherRepositoryBreedId.Id));
            Breed fatherBreed = breedResult.Value.FirstOrDefault(item => item.RepositoryConceptLinks.Links.Any(link => link.RepositoryId == repositoryCrossBreed.FatherRepositoryBreedId.RepositoryId && link.Key.Value.Id == repositoryCrossBreed.FatherRepositoryBreedId.Id));
            Breed childBreed = breedResult.Value.FirstOrDefault(item => item.RepositoryConceptLinks.Links.Any(link => link.RepositoryId == repositoryCrossBreed.ChildRepositoryBreedId.RepositoryId && link.Key.Value.Id == repositoryCrossBreed.ChildRepositoryBreedId.Id));

            // If any of the three breeds is unresolved, the result is false. Otherwise the nested
            // ifs amount to requiring that one cross breed has equal child, father and mother
            // breed ids.
            return motherBreed != null && fatherBreed != null && childBreed != null && crossBreedResult.Value.Any(item =>
                 {
                     if (item.ChildBreedId.Equals(childBreed.Id))
                     {
                         if (item.FatherBreedId.Equals(fatherBreed.Id))
                         {
                             if (item.MotherBreedId.Equals(motherBreed.Id))
                                 return true;
                         }
                         return false;
                     }
                     return false;
                 });
        }
        #endregion

        /// <summary>
        /// Manage the RightType corresponding to the Repository. 
        /// If the Repository exist in other Repository (other than current Repository)
        /// it's possible to modify the parameters and create one in the current Repository else can't update yet.
        /// </summary>
        public Lanlavik.Rights.RightType RepositoryUseRightType
        {
            get
            {
                NavigationContext currentContext = InstanceFor<NavigationDataProvider>().CurrentNavigationContext;
                // FarmGroupId, FarmId and ProductionUnitId are all read with .Value, so each must
                // be set in the context.
                var repositoriesResult = InstanceFor<RepositoryProductionUnitDataProvider>().LoadRepositories(currentContext.FarmGroupId.Value, currentContext.FarmId.Value, currentContext.ProductionUnitId.Value, RepositoryKind.CrossBreed);

                BusinessResult resultTemp = new BusinessResult();
                // A deep copy is used so that setting RepositoryId in the loop leaves
                // Params.UpdatingEntity untouched.
                var paramsTemp = Params.UpdatingEntity.DeepCopy<RepositoryCrossBreedParams>();
                int itemFound = 0;

                if (repositoriesResult.IsSuccess && repositoriesResult.Value != null)
                {
                    foreach (Lanlavik.Porc.Core.Common.Repositories.Repository item in repositoriesResult.Value)
                    {
                        paramsTemp.RepositoryId = item.Id;
                        var repositorySearchRights = InstanceFor<RepositoryCrossBreedDataProvider>().GetEntities(paramsTemp, out resultTemp);
                        // Each per-repository result is merged into repositoriesResult, so the
                        // single CheckBusinessResult afterwards covers the load and every search.
                        repositoriesResult.Merge(resultTemp);
                        // itemFound counts repositories that return at least one entry, not the
                        // entries themselves.
                        if (resultTemp.IsSuccess && repositorySearchRights.IsNotNullOrEmpty())
                            itemFound += 1;
                    }
                }
                CheckBusinessResult(repositoriesResult);

                // Example: if entries are found in two repositories, itemFound is 2 and true is
                // converted; if they are found in only one, false is converted. The mapping to a
                // RightType is left to VisibilityToRightType.
                return (itemFound > 1).VisibilityToRightType();
            }
        }

        /// <summary>
        /// Create RightType from the IsInputSpecificNo button of the BreedingPreferenceInputFarm (BreedingPreferenceContext).
        /// </summary>
        public Lanlavik.Rights.RightType SpecificNoRightType
        {
            get
            {
                // Reads the IsInputSpecificNo flag of the farm input preferences from the default
                // BreedingPreferenceContext at each get.
                return UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IsInputSpecificNo.VisibilityToRightType();
            }
        }

        /// <summary>
        /// Return text for the FirstTattooing label form InputCrossBreedForm depending of the identification kind.
        /// </summary>
        public static string FirstTattooingLabel
        {
            get
            {
                // Every identification kind other than French gets the export resource string.
                if (UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind != IdentificationKind.French)
                    return ApplicationResources.Instance.GetString("Core.Genetic.Lists.InputCrossBreedForm.FirstTattooingExport");
                return ApplicationResources.Instance.GetString("Core.Genetic.Lists.InputCrossBreedForm.FirstTattooingFR");
            }
        }

        /// <summary>
        /// Return text for the LastTattooingLabel label form InputCrossBreedForm depending of the identification kind.
        /// </summary>
        public static string LastTattooingLabel
        {
            get
            {
                // Uses the same French-or-export rule as FirstTattooingLabel, with the
                // LastTattooing resource keys.
                if (UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind != IdentificationKind.French)
                    return ApplicationResources.Instance.GetString("Core.Genetic.Lists.InputCrossBreedForm.LastTattooingExport");
                return ApplicationResources.Instance.GetString("Core.Genetic.Lists.InputCrossBreedForm.LastTattooingFR");
            }
        }


        /// <summary>
        /// Points the incoming params at the first cross-breed repository of the production unit in
        /// which a search with those params finds entries, and writes the current farm into them.
        /// </summary>
        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            RepositoryCrossBreedParams cbParams = param as RepositoryCrossBreedParams;
            // A null param, or one that is not RepositoryCrossBreedParams, leaves the module
            // unchanged.
            if (cbParams == null)
                return;

            NavigationContext currentContext = InstanceFor<NavigationDataProvider>().CurrentNavigationContext;
            var repositoriesResult = InstanceFor<RepositoryProductionUnitDataProvider>().LoadRepositories(currentContext.FarmGroupId.Value, currentContext.FarmId.Value, currentContext.ProductionUnitId.Value, RepositoryKind.CrossBreed);

            // The load result is checked before the early return, so a failed load still passes
            // through CheckBusinessResult.
            CheckBusinessResult(repositoriesResult);

            if (!repositoriesResult.IsSuccess || repositoriesResult.Value.IsNullOrEmpty())
                return;

            BusinessResult resultTemp = new BusinessResult();

            // This test always holds here, because the early return above has already excluded
            // failure and empty lists.
            if (repositoriesResult.IsSuccess && repositoriesResult.Value != null)
            {
                foreach (var item in repositoriesResult.Value)
                {
                    // The caller's params object is changed directly. If no repository yields
                    // entries, RepositoryId keeps the id of the last repository tried and FarmId
                    // is not set.
                    cbParams.RepositoryId = item.Id;
                    var repositoryBreedSearch = InstanceFor<RepositoryCrossBreedDataProvider>().GetEntities(cbParams, out resultTemp);
                    repositoriesResult.Merge(resultTemp);
                    if (resultTemp.IsSuccess && repositoryBreedSearch.IsNotNullOrEmpty())
                    {
                        cbParams.RepositoryId = item.Id;
                        // FarmId is assigned only when a matching repository is found, right
                        // before the loop stops.
                        cbParams.FarmId = currentContext.FarmId;
                        break;
                    }
                }
            }

        }

    }
}
