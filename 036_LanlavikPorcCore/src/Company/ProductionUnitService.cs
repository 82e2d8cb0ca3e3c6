/*
 * Exposes production-unit operations for the current domain, passing
 * ServiceContext.Current.DomainId to ProductionUnitDal in every call except the transfer method,
 * which takes its domain id as a parameter. Delete and update run inside a PODataAccessSession
 * tied to the result and call Complete only if every merged step succeeded. After either change, a
 * farm-level preference about checking the identification system at animal creation is reloaded.
 * If it is set and the farm has fewer than two units with the Animals activity, the preference is
 * saved back as false. LoadProductionUnits supplies the units used for that count and is also a
 * public query.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Common.Preferences;

namespace Lanlavik.Porc.Core.Company
{
    public class ProductionUnitService : ServiceBase, IProductionUnitService
    {
        #region Methods
        /// <summary>
        /// Retourne la liste des unités de production
        /// </summary>
        /// <param name="farmId">L'identifiant de l'exploitant dont on souhaite obtenir les unités</param>
        /// <returns>La liste des unités</returns>
        public BusinessResult<List<ProductionUnit>> LoadProductionUnits(Guid farmId)
        {
            BusinessResult<List<ProductionUnit>> result = new BusinessResult<List<ProductionUnit>>();
            // The farm id is wrapped in a one-item list and the Activities part is requested,
            // which is what the Animals counts in the delete and update paths read.
            BusinessResult<Dictionary<Guid, List<ProductionUnit>>> productionUnitResult =
                ProductionUnitDal.LoadProductionUnits(ServiceContext.Current.DomainId, new List<Guid> { farmId }, ProductionUnitPart.Activities);
            // A failed load, a null dictionary or a farm with no entry all yield a null list
            // rather than an empty one; a failure is merged into the returned result.
            result.Merge(productionUnitResult);
            if (productionUnitResult.IsSuccess && productionUnitResult.Value != null && productionUnitResult.Value.ContainsKey(farmId))
            {
                result.Value = productionUnitResult.Value[farmId];
            }
            else
            {
                result.Value = null;
            }
            return result;
        }

        /// <summary>
        /// Deletes the production units.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="ids">The production unit ids.</param>
        /// <returns>The deleted ids.</returns>
        public BusinessResult<List<Guid>> DeleteProductionUnits(int specificationId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // The session is built on the same result object; it is completed at the end only when
            // the result is still a success, otherwise it is disposed without Complete.
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // The unit-to-farm mapping is read before the delete, so the farms whose
                // preference must be rechecked are still known once the units are gone.
                BusinessResult<Dictionary<Guid, Guid>> farmIdsResult = ProductionUnitDal.GetFarmIds(ServiceContext.Current.DomainId, ids);
                result.Merge(farmIdsResult);
                if (result.IsSuccess)
                {
                    // The delete result replaces the current result rather than being merged into
                    // it. The boolean argument is true only for the Lanlavik and DemoEdition
                    // client kinds of the installed licence.
                    result = ProductionUnitDal.DeleteProductionUnits(ServiceContext.Current.DomainId, ids, ServiceContext.Current.InstalledLicence.ClientKind == Progiciel.Data.Licence.ClientKind.Lanlavik || ServiceContext.Current.InstalledLicence.ClientKind == Progiciel.Data.Licence.ClientKind.DemoEdition);
                }
                if (result.IsSuccess)
                {
                    // Distinct makes each farm be checked once. Deleting three units spread over
                    // two farms gives two iterations.
                    foreach (Guid farmId in farmIdsResult.Value.Values.Distinct())
                    {
                        BusinessResult<bool?> preferenceResult = PreferenceDal.LoadPreferenceValue<bool>(specificationId, ServiceContext.Current.DomainId, Preference.IdeopathCheckSelectedIdentificationSystemLinkedWithProductionUnitsAtAnimalCreation, null, SaveLevel.Exploitation, farmId);
                        result.Merge(preferenceResult);
                        // A preference that was never set comes back null and GetValueOrDefault
                        // turns it into false, so that farm is left untouched.
                        if (result.IsSuccess && preferenceResult.Value.GetValueOrDefault())
                        {
                            BusinessResult<List<ProductionUnit>> productionUnitsResult = LoadProductionUnits(farmId);
                            result.Merge(productionUnitsResult);
                            if (result.IsSuccess)
                            {
                                // The units are reloaded after the delete, so this counts what
                                // remains. If two or more units still carry Animals, the
                                // preference is kept and the loop moves on. With one, none, or a
                                // null list, the save below runs.
                                if (!EnumerableHelper.IsNullOrEmpty(productionUnitsResult.Value) && productionUnitsResult.Value.Count(item => item.Activities.Contains(ProductionUnitActivity.Animals)) >= 2)
                                {
                                    continue;
                                }
                                // The save is at the exploitation level for this farm only, and
                                // its result is merged so a failure stops the session from
                                // completing.
                                result.Merge(PreferenceDal.SavePreferenceValue<bool>(ServiceContext.Current.DomainId, Preference.IdeopathCheckSelectedIdentificationSystemLinkedWithProductionUnitsAtAnimalCreation, null, SaveLevel.Exploitation, farmId, false));
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }
        /// <summary>
        /// Adds the production unit.
        /// </summary>
        /// <param name="productionUnit">The production unit.</param>
        /// <returns>
        /// The result of the addition.
        /// </returns>
        public BusinessResult AddProductionUnit(ProductionUnit productionUnit)
        {
            // The whole installed licence is passed, not just its client kind as in the other
            // write methods.
            return ProductionUnitDal.AddProductionUnit(ServiceContext.Current.DomainId, productionUnit, ServiceContext.Current.InstalledLicence);
        }

        /// <summary>
        /// Updates the production unit.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnit">The production unit.</param>
        public BusinessResult UpdateProductionUnit(int specificationId, ProductionUnit productionUnit)
        {
            // The null check comes before any session is opened or any data is read.
            if (productionUnit == null)
            {
                throw new ArgumentNullException("productionUnit");
            }
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // The farm is loaded only to obtain its FarmGroupId, which the update call needs.
                BusinessResult<List<Farm>> farmsResult = FarmDal.LoadFarms(ServiceContext.Current.DomainId, new List<Guid> { productionUnit.FarmId });
                result.Merge(farmsResult);
                // If the load succeeds but does not return exactly one farm, no update is made and
                // the result stays successful, so the preference step below still runs.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(farmsResult.Value) && farmsResult.Value.Count == 1)
                {
                    // The same Lanlavik or DemoEdition flag as in the delete is passed, along with
                    // a country code derived from the licence's country.
                    result.Merge(ProductionUnitDal.UpdateProductionUnit(ServiceContext.Current.DomainId, farmsResult.Value[0].FarmGroupId, productionUnit, ServiceContext.Current.InstalledLicence.ClientKind == Progiciel.Data.Licence.ClientKind.Lanlavik || ServiceContext.Current.InstalledLicence.ClientKind == Progiciel.Data.Licence.ClientKind.DemoEdition, POCountryHelper.GetCountryCode(ServiceContext.Current.InstalledLicence.Country)));
                }
                if (result.IsSuccess)
                {
                    // The preference is read for the farm of the updated unit, at the same
                    // exploitation level used when saving it.
                    BusinessResult<bool?> preferenceResult = PreferenceDal.LoadPreferenceValue<bool>(specificationId, ServiceContext.Current.DomainId, Preference.IdeopathCheckSelectedIdentificationSystemLinkedWithProductionUnitsAtAnimalCreation, null, SaveLevel.Exploitation, productionUnit.FarmId);
                    result.Merge(preferenceResult);
                    if (result.IsSuccess && preferenceResult.Value.GetValueOrDefault())
                    {
                        // The farm's units are reloaded after the update, so an activity change
                        // made by this call is reflected in the count.
                        BusinessResult<List<ProductionUnit>> prodResult = LoadProductionUnits(productionUnit.FarmId);
                        result.Merge(prodResult);
                        // As in the delete path, a null or empty list counts as fewer than two.
                        if (result.IsSuccess && (EnumerableHelper.IsNullOrEmpty(prodResult.Value) || prodResult.Value.Count(item => item.Activities.Contains(ProductionUnitActivity.Animals)) < 2))
                        {
                            result.Merge(PreferenceDal.SavePreferenceValue<bool>(ServiceContext.Current.DomainId, Preference.IdeopathCheckSelectedIdentificationSystemLinkedWithProductionUnitsAtAnimalCreation, null, SaveLevel.Exploitation, productionUnit.FarmId, false));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Updates the production unit transfer.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitDeleted">The production unit deleted.</param>
        /// <param name="productionUnitKepted">The production unit kepted.</param>
        public BusinessResult UpdateProductionUnitTransfer(int domainId, List<Guid> productionUnitDeleted, List<Guid> productionUnitKepted)
        {
            // No session is opened here, so any transactional handling is left to the data layer.
            return ProductionUnitDal.UpdateProductionUnitTransfer(domainId, productionUnitDeleted, productionUnitKepted);
        }

        /// <summary>
        /// Loads the last event dates of the selected production units.
        /// </summary>
        /// <param name="productionUnitIds">The production unit list.</param>
        /// <returns>The last event dates.</returns>
        public BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>> LoadLastEventDates(List<Guid> productionUnitIds)
        {
            // The ids are passed through unchanged. The returned dictionary is keyed by production
            // unit id.
            return ProductionUnitDal.LoadLastEventDates(ServiceContext.Current.DomainId, productionUnitIds);
        }
        #endregion
    }
}
