namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Rights;
    using Lanlavik.Porc.Core;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Results;
    using Lanlavik.Porc.Core.Common.Results;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class LookupCollectivePeriodResultCriterionModule : POCustomLookupModule<LookupCollectivePeriodResultCriterionModule, ResultCriterion, ResultCollectivePeriodResult.ResultCriterionView, Result, CollectivePeriodResultResultCriterionParams>
    {
        protected override ResultCriterion KeyToEntity(Result key)
        {
            return base.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(key);
        }

        protected override IEnumerable<ResultCriterion> LoadEntities()
        {
            List<ResultCriterion> profiles = new List<ResultCriterion>();
            var businessResult = base.InstanceFor<ResultModelDataProvider>(ResultModelDataProvider.Description).LoadResultModel(base.Params.UpdatingEntity.SpecificationId, Lanlavik.Porc.Core.Common.Results.ResultModelKind.BreedingCollectivePeriodResult);
            if (businessResult.IsSuccess && businessResult.Value != null && !EnumerableHelper.IsNullOrEmpty(businessResult.Value.Items))
            {
                foreach (ResultModelItem item in businessResult.Value.Items)
                {
                    profiles.Add(this.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(item.ResultId));
                }

                return profiles.OrderBy(item => ApplicationResources.Instance.GetString(item.Name));
            }

            return profiles;
        }

        protected override string ViewToText(ResultCollectivePeriodResult.ResultCriterionView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            return view.Label;
        }
    }

    public class LookupCollectivePeriodResultProductionUnitModule : POCustomLookupModule<LookupCollectivePeriodResultProductionUnitModule, CollectivePeriodResultProductionUnit, ResultCollectivePeriodResult.CollectivePeriodResultProductionUnitView, Guid, CollectivePeriodResultProductionUnitParams, ResultCollectivePeriodResult.CollectivePeriodResultProductionUnitParamsView>
    {
        public string SiteNumberLabel => SessionValues.SiteNumberLabel;

        public string CompanyNumberLabel => SessionValues.CompanyNumberLabel;

        public NavigationContext CurrentNavigationContext => base.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

        public RightType FarmGroupNameRightType => GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.POContext.FarmGroupId) ? RightType.Hidden : RightType.Editable;

        protected override CollectivePeriodResultProductionUnit KeyToEntity(Guid key)
        {
            return base.InstanceFor<CollectivePeriodResultProductionUnitDataProvider>(CollectivePeriodResultProductionUnitDataProvider.Description).LoadCollectivePeriodResultProductionUnit(key);
        }

        protected override IEnumerable<CollectivePeriodResultProductionUnit> LoadEntities()
        {
            List<CollectivePeriodResultProductionUnit> collectivePeriodResultProductionUnits = new List<CollectivePeriodResultProductionUnit>();
            List<CollectivePeriodResultProductionUnit> collectivePeriodResultProductionUnitResults = new List<CollectivePeriodResultProductionUnit>();

            var businessResult = base.InstanceFor<CollectivePeriodResultProductionUnitDataProvider>(CollectivePeriodResultProductionUnitDataProvider.Description).LoadCollectivePeriodResultProductionUnits(this.CurrentNavigationContext.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);
            base.CheckBusinessResult(businessResult);
            if (businessResult.IsSuccess)
            {
                collectivePeriodResultProductionUnits.AddRange(businessResult.Value);
            }

            if (collectivePeriodResultProductionUnits.Any())
            {
                collectivePeriodResultProductionUnitResults = collectivePeriodResultProductionUnits.Where(item =>
                {
                    if ((StringHelper.IsNullOrEmpty(base.Params.FarmGroupName) || POStringHelper.Contains(item.FarmGroupName, base.Params.FarmGroupName)) &&
                        (StringHelper.IsNullOrEmpty(base.Params.FarmName) || POStringHelper.Contains(item.FarmName, base.Params.FarmName)) &&
                        (StringHelper.IsNullOrEmpty(base.Params.MainSiteNumber) || POStringHelper.Contains(item.MainSiteNumber, base.Params.MainSiteNumber)) &&
                        (StringHelper.IsNullOrEmpty(base.Params.SiteNumber) || POStringHelper.Contains(item.SiteNumber, base.Params.SiteNumber)) &&
                        (!base.Params.FarmActivities.Any() || base.Params.FarmActivities.Contains(item.FarmActivity.GetValueOrDefault())) &&
                        (StringHelper.IsNullOrEmpty(base.Params.SitePostalCode) || POStringHelper.Contains(item.SiteAddress.PostalCode, base.Params.SitePostalCode)) &&
                        (StringHelper.IsNullOrEmpty(base.Params.SiteCityName) || POStringHelper.Contains(item.SiteAddress.CityName, base.Params.SiteCityName)) &&
                        (!base.Params.Specializations.Any() || base.Params.Specializations.Contains(item.ProductionUnitSpecialization.GetValueOrDefault())) &&
                        (base.Params.AllowedProductionUnitIds == null || base.Params.AllowedProductionUnitIds.Contains(item.ProductionInitId)))
                    { return true; }

                    return false;
                }).ToList();
            }

            if (base.Params.UserIds.Any())
            {
                var businessResultUsers = base.InstanceFor<POUserDataProvider>(POUserDataProvider.Description).LoadUsers(this.CurrentNavigationContext.POContext.FarmGroupId);
                base.CheckBusinessResult(businessResultUsers);
                if (businessResultUsers.IsSuccess)
                {
                    if (businessResultUsers.Value.Any())
                    {
                        var pousers = businessResultUsers.Value.ToList().Where(user => base.Params.UserIds.Contains(user.Id)).ToList();
                        if (pousers.Exists(user => user.IsAdmin || user.UserProfiles.Exists(profile => profile.AccessAllProductionUnit == true)))
                        {
                            return collectivePeriodResultProductionUnitResults;
                        }
                    }
                }

                var brPortfolios = Lanlavik.ServiceModel.ServiceProviderHelper<ICollectivePeriodResultService>.Instance.LoadUserPortFolios(base.Params.UserIds.ToList());
                base.CheckBusinessResult(brPortfolios);
                if (brPortfolios.IsSuccess)
                {
                    return collectivePeriodResultProductionUnitResults.Where(item => brPortfolios.Value.Contains(item.ProductionInitId));
                }
            }

            return collectivePeriodResultProductionUnitResults;
        }
    }
}
