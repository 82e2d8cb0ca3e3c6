/*
 * Validates the fields a caller must fill in when setting up a farm group, a farm and a production
 * unit, with one independent check per entity. Each check starts from an empty BusinessResult and
 * adds one error per failing field instead of stopping at the first, so a caller sees every
 * problem at once and can merge the results. The production unit check also folds in the site
 * number rules from CompanyRule for the given country.
 */
namespace Lanlavik.Porc.Core.Common.Initialization
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Thirds;

    /// <summary>
    /// Initialization rule service
    /// </summary>
    public static class InitializationRule
    {
        /// <summary>
        /// Checks the FarmGroup.
        /// </summary>
        /// <param name="isMultiFarmLicense">Determines whether this is a multifarm license.</param>
        /// <param name="updatingEntity">FarmGroup to check.</param>
        /// <returns> result of validation</returns>
        public static BusinessResult CheckFarmGroup(bool isMultiFarmLicense, FarmGroup updatingEntity)
        {
            BusinessResult res = new BusinessResult();

            // The group name is required only under a multi-farm license; with a single-farm
            // license an empty name passes. A whitespace-only name counts as filled, since only
            // null or empty is rejected, and updatingEntity must not be null.
            if (isMultiFarmLicense && string.IsNullOrEmpty(updatingEntity.Name))
            {
                res.AddError(() => updatingEntity.Name, BusinessErrorKindsCore.FarmGroupMandatoryValue, "Core.Company.Errors.FarmGroupMandatoryValue");
            }

            return res;
        }

        /// <summary>
        /// Checks the farm.
        /// </summary>
        /// <param name="updatingEntity">Farm to check.</param>
        /// <returns>list of label error, empty if no error</returns>
        public static BusinessResult CheckFarm(Farm updatingEntity)
        {
            BusinessResult res = new BusinessResult();

            if (string.IsNullOrEmpty(updatingEntity.Name))
            {
                res.AddError(() => updatingEntity.Name, BusinessErrorKindsCore.FarmMandatoryValue, "Core.Company.Errors.FarmMandatoryValue");
            }

            return res;
        }

        /// <summary>
        /// Checks the productionUnit
        /// </summary>
        /// <param name="updatingEntity">productionUnit to check</param>
        /// <param name="country">country for siteNumber verifs</param>
        /// <returns>result of validation</returns>
        public static BusinessResult CheckProductionUnit(ProductionUnit updatingEntity, string country)
        {
            BusinessResult res = new BusinessResult();

            if (string.IsNullOrEmpty(updatingEntity.Name))
            {
                res.AddError(() => updatingEntity.Name, BusinessErrorKindsCore.ProductionUnitMandatoryValue, "//Core.Company.Errors.ProductionUnitNameMandatoryValue");
            }

            if (Lanlavik.GuidHelper.IsNullOrEmpty(updatingEntity.SiteId))
            {
                res.AddError(() => updatingEntity.SiteId, BusinessErrorKindsCore.ProductionUnitMandatoryValue, "//Core.Company.Errors.ProductionUnitSiteMandatoryValue");
            }

            if (updatingEntity.ProductionUnitType == ProductionUnitType.None)
            {
                res.AddError(() => updatingEntity.ProductionUnitType, BusinessErrorKindsCore.ProductionUnitMandatoryValue, "//Core.Company.Errors.ProductionUnitTypeMandatoryValue");
            }

            // Activities must be a non-null collection; an empty one is an error.
            if (updatingEntity.Activities.Count == 0)
            {
                res.AddError(() => updatingEntity.Activities, BusinessErrorKindsCore.ProductionUnitMandatoryValue, "//Core.Company.Errors.ProductionUnitActivityMandatoryValue");
            }

            // The country string is converted to a CountryCode before the site number check, and
            // the violations it returns are merged into this result together with an expression
            // for the SiteNumber property.
            res.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => updatingEntity.SiteNumber, CompanyRule.CheckSiteNumber(updatingEntity.SiteNumber, POCountryHelper.GetCountryCode(country))));

            return res;
        }
    }
}
