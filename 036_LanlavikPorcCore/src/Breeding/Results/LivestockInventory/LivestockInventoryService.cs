/*
 * Builds the livestock inventory result for a production unit and stores the gestation period
 * bounds it relies on. LoadLivestockInventory first checks the filter, then reads four pregnancy
 * period last-day numbers from the farm group's default values, falling back to chained defaults.
 * It then loads the active batch schedule and the animals and hands them to
 * LivestockInventoryRule.CalculateInventory, and each step runs only while the merged result is
 * still successful. SaveLivestockInventoryPreference writes the same four keys that the loader
 * reads, and LoadLivestockInventoryAnimals returns the animal rows page by page.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Common.DefaultValues;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Progiciel.ServiceModel;
    using Math = Lanlavik.Math;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Service du du résultat de gestion du cheptel
    /// </summary>
    public class LivestockInventoryService : Lanlavik.ServiceModel.ServiceBase, ILivestockInventoryService
    {
        #region Methods (3) 

        // Public Methods (3) 

        /// <summary>
        /// Charge les cheptels
        /// </summary>
        /// <param name="specificationId">identifiant de la specification</param>
        /// <param name="farmGroupId">Identifiant du groupe de la ferme</param>
        /// <param name="filter">Le filtre de l'inventaire</param>
        /// <param name="today">date du jour</param>
        /// <returns></returns>
        public BusinessResult<LivestockInventoryLoaded> LoadLivestockInventory(int specificationId, Guid farmGroupId, FilterLivestockInventory filter, DateTime today)
        {
            // A null filter throws instead of producing a failed result, because the check and the
            // later loads all read from it.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            BusinessResult<LivestockInventoryLoaded> result = new BusinessResult<LivestockInventoryLoaded>();
            result.Value = new LivestockInventoryLoaded();

            BusinessResult requestResult = LivestockInventoryRule.CheckLivestockInventoryFilter(filter);
            result.Merge(requestResult);

            // The filter is echoed back only when it passes the check; on failure every later
            // block is skipped because result.IsSuccess is false, so the caller gets a failed
            // result with no filter set.
            if (requestResult.IsSuccess)
            {
                result.Value.Filter = filter;
            }

            if (result.IsSuccess)
            {
                // Preferences are read at farm group level, with the other scope arguments null,
                // under the general concept and the livestock inventory form;
                // SaveLivestockInventoryPreference writes with the same arguments.
                BusinessResult<Dictionary<string, string>> preferenceResult = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, farmGroupId, null, null, DefaultValueConceptKind.General, EnumHelper.GetDataValue(DefaultValueForm.LivestockInventory));

                result.Merge(preferenceResult);
                if (preferenceResult.IsSuccess)
                {
                    result.Value.Inventory.Preference = new PreferenceLivestockInventory();
                    // Once any stored period fails to parse, this flag stays true and
                    // short-circuits the remaining TryParse calls, so that period and every later
                    // one fall back to defaults even if their own stored text is valid. Example:
                    // Period2 stored as "x" makes Period2, Period3 and Period4 use defaults while
                    // a valid Period1 is kept.
                    bool exception = false;
                    if (preferenceResult.Value != null && preferenceResult.Value.ContainsKey("PregnancyPeriod1LastDayNo"))
                    {
                        int pregnancyPeriod1LastDayNo = 0;
                        exception = exception || !int.TryParse(preferenceResult.Value["PregnancyPeriod1LastDayNo"], out pregnancyPeriod1LastDayNo);
                        if (!exception)
                        {
                            result.Value.Inventory.Preference.PregnancyPeriod1LastDayNo = pregnancyPeriod1LastDayNo;
                        }
                        else
                        {
                            result.Value.Inventory.Preference.PregnancyPeriod1LastDayNo = 33;
                        }
                    }
                    else
                    {
                        // Defaults chain so that each period ends after the previous one: with
                        // nothing stored, Period1 is 33, Period2 is Max(42, 34) = 42, Period3 is
                        // Max(64, 43) = 64 and Period4 is Max(101, 65) = 101.
                        result.Value.Inventory.Preference.PregnancyPeriod1LastDayNo = 33;
                    }

                    if (preferenceResult.Value != null && preferenceResult.Value.ContainsKey("PregnancyPeriod2LastDayNo"))
                    {
                        int pregnancyPeriod2LastDayNo = 0;
                        exception = exception || !int.TryParse(preferenceResult.Value["PregnancyPeriod2LastDayNo"], out pregnancyPeriod2LastDayNo);
                        if (!exception)
                        {
                            result.Value.Inventory.Preference.PregnancyPeriod2LastDayNo = pregnancyPeriod2LastDayNo;
                        }
                        else
                        {
                            result.Value.Inventory.Preference.PregnancyPeriod2LastDayNo = Math.Max(42, result.Value.Inventory.Preference.PregnancyPeriod1LastDayNo + 1);
                        }
                    }
                    else
                    {
                        // A stored Period1 can push the fallback up: Period1 = 50 with Period2
                        // missing gives Period2 = Max(42, 51) = 51, then Period3 = Max(64, 52) =
                        // 64.
                        result.Value.Inventory.Preference.PregnancyPeriod2LastDayNo = Math.Max(42, result.Value.Inventory.Preference.PregnancyPeriod1LastDayNo + 1);
                    }

                    if (preferenceResult.Value != null && preferenceResult.Value.ContainsKey("PregnancyPeriod3LastDayNo"))
                    {
                        int pregnancyPeriod3LastDayNo = 0;
                        exception = exception || !int.TryParse(preferenceResult.Value["PregnancyPeriod3LastDayNo"], out pregnancyPeriod3LastDayNo);
                        if (!exception)
                        {
                            result.Value.Inventory.Preference.PregnancyPeriod3LastDayNo = pregnancyPeriod3LastDayNo;
                        }
                        else
                        {
                            result.Value.Inventory.Preference.PregnancyPeriod3LastDayNo = Math.Max(64, result.Value.Inventory.Preference.PregnancyPeriod2LastDayNo + 1);
                        }
                    }
                    else
                    {
                        result.Value.Inventory.Preference.PregnancyPeriod3LastDayNo = Math.Max(64, result.Value.Inventory.Preference.PregnancyPeriod2LastDayNo + 1);
                    }

                    if (preferenceResult.Value != null && preferenceResult.Value.ContainsKey("PregnancyPeriod4LastDayNo"))
                    {
                        int pregnancyPeriod4LastDayNo = 0;
                        exception = exception || !int.TryParse(preferenceResult.Value["PregnancyPeriod4LastDayNo"], out pregnancyPeriod4LastDayNo);
                        if (!exception)
                        {
                            result.Value.Inventory.Preference.PregnancyPeriod4LastDayNo = pregnancyPeriod4LastDayNo;
                        }
                        else
                        {
                            result.Value.Inventory.Preference.PregnancyPeriod4LastDayNo = Math.Max(101, result.Value.Inventory.Preference.PregnancyPeriod3LastDayNo + 1);
                        }
                    }
                    else
                    {
                        result.Value.Inventory.Preference.PregnancyPeriod4LastDayNo = Math.Max(101, result.Value.Inventory.Preference.PregnancyPeriod3LastDayNo + 1);
                    }
                }
            }

            // batches stays null if an earlier step failed, but CalculateInventory is reached only
            // when every step succeeded, so it then receives batches0.Value.Batches.
            List<Batch> batches = null;
            if (result.IsSuccess)
            {
                BatchService svc = new BatchService();
                // Only the active batches of the filtered production unit are loaded;
                // specificationId is used only here.
                BusinessResult<BatchSchedule> batches0 = svc.LoadBatchSchedule(specificationId, filter.ProductionUnitId, BatchPart.ActiveBatches);
                result.Merge(batches0);
                if (result.IsSuccess)
                {
                    batches = batches0.Value.Batches;
                }
            }

            if (result.IsSuccess)
            {
                // No starting breeder or maximum count is passed and InventoryPart.Results is
                // requested, whereas LoadLivestockInventoryAnimals passes the caller's paging
                // values with InventoryPart.Animals.
                BusinessResult<List<AnimalLivestockInventory>> animals = LivestockInventoryDal.LoadLivestockInventory(ServiceContext.Current.DomainId, filter, null, null, today,InventoryPart.Results);

                result.Merge(animals);

                if (result.IsSuccess)
                {
                    result.Value.Inventory.Animals = animals.Value;

                    // The animals are placed on the inventory before this call because
                    // CalculateInventory receives only the inventory, the batches and the
                    // preference, not the animal list separately.
                    LivestockInventoryRule.CalculateInventory(result.Value.Inventory, batches, result.Value.Inventory.Preference);
                    
                    // The animal list is dropped after the calculation so the returned result
                    // carries no per-animal rows; those rows are fetched page by page through
                    // LoadLivestockInventoryAnimals.
                    result.Value.Inventory.Animals = null;

                }
            }

            return result;
        }

        /// <summary>
        /// Charge les cheptels
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe de la ferme</param>
        /// <param name="filter">Le filtre de l'inventaire</param>
        /// <param name="firstBreederId">Identifiant de l'éleveur de première place</param>
        /// <param name="nbMax">nombre maximum d'éléments</param>
        /// <param name="today">date du jour</param>
        /// <returns></returns>
        public PaginatedBusinessResult<Guid?, List<AnimalLivestockInventory>> LoadLivestockInventoryAnimals(Guid farmGroupId, FilterLivestockInventory filter, Guid? firstBreederId,  int nbMax, DateTime today)
        {
            // firstBreederId and nbMax go to the data access layer unchanged, so page boundaries
            // are decided there, with the domain taken from the service context.
            return LivestockInventoryDal.LoadLivestockInventory(ServiceContext.Current.DomainId, filter, firstBreederId, nbMax, today, InventoryPart.Animals);
        }

        /// <summary>
        /// Sauvegarde les préférences de l'inventaire
        /// </summary>
        /// <param name="farmGroupId">Identifiant unique de groupe</param>
        /// <param name="preference">préférences de l'inventaire</param>
        /// <returns></returns>
        public BusinessResult SaveLivestockInventoryPreference(Guid farmGroupId, PreferenceLivestockInventory preference)
        {
            if (preference == null)
            {
                throw new ArgumentNullException("preference");
            }

            // These four keys must match exactly the ones read in LoadLivestockInventory; a
            // missing or renamed key would make the loader fall back to its defaults.
            Dictionary<string, string> activitiesConfiguration = new Dictionary<string, string>();

            // Invariant culture keeps the stored text a plain integer, which int.TryParse in the
            // loader reads back.
            activitiesConfiguration.Add("PregnancyPeriod1LastDayNo", preference.PregnancyPeriod1LastDayNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
            activitiesConfiguration.Add("PregnancyPeriod2LastDayNo", preference.PregnancyPeriod2LastDayNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
            activitiesConfiguration.Add("PregnancyPeriod3LastDayNo", preference.PregnancyPeriod3LastDayNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
            activitiesConfiguration.Add("PregnancyPeriod4LastDayNo", preference.PregnancyPeriod4LastDayNo.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // The data access result is returned directly, so a save failure reaches the caller as
            // it was reported there.
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, null, farmGroupId, null, null, DefaultValueConceptKind.General, EnumHelper.GetDataValue(DefaultValueForm.LivestockInventory), activitiesConfiguration);
        }
        #endregion Methods 
    }
}
