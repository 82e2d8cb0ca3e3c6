/*
 * Lookup for choosing a sow for a sows group. It is keyed by Guid and shown by register number.
 * Candidates come from the breeder data provider for the current production unit, narrowed by the
 * typed criteria and capped at CountMax. Typed text that matches no loaded item goes to
 * UnknownValueToNewEntity. That method first searches the breeders already in the group and
 * reports a duplicate if one matches. Otherwise it loads the sow by register number in the
 * production unit and reports an unknown sow if none is found. Filter turns off the base error
 * message before searching.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public class LookupSowsGroupSowModule : UICustomLookupModule<LookupSowsGroupSowModule, SowsGroupBreeder, SowsGroupBreederView, Guid, SowsGroupBreederParams>
    {
        protected override SowsGroupBreeder KeyToEntity(Guid key)
        {
            // Loads straight from the provider by id, with no business-result check.
            return InstanceFor<SowsGroupBreederDataProvider>(SowsGroupBreederDataProvider.Description).LoadBreeder(key);
        }

        protected override IEnumerable<SowsGroupBreeder> LoadEntities()
        {
            // With no filter parameters the lookup stays empty and the provider is not called.
            if (FilterParams == null)
            {
                return new List<SowsGroupBreeder>();
            }

            // ProductionUnitId and CountMax are nullable and read through Value, so both must be
            // set or this throws InvalidOperationException.
            var result = InstanceFor<SowsGroupBreederDataProvider>(SowsGroupBreederDataProvider.Description).LoadBreeders(
                InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value,
                Params.UpdatingEntity,
                (string)FilterParams.Criteria,
                FilterParams.CountMax.Value);

            // Checked before result.Value is read.
            CheckBusinessResult(result);

            return result.Value;
        }

        protected override string ViewToText(SowsGroupBreederView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            return view.Entity.RegisterNo;
        }

        protected override SowsGroupBreeder UnknownValueToNewEntity(string text)
        {
            // Empty or null text skips every check and returns this blank breeder.
            var entity = new SowsGroupBreeder();

            if (!string.IsNullOrEmpty(text))
            {
                if (!Params.Entity.BreederIds.IsNullOrEmpty())
                {
                    // Loads each breeder of the group in turn and stops at the first register
                    // number equal to the text. For example, with ids [a, b] and text "R2", a
                    // loads as R1 and b loads as R2, then the loop breaks and the duplicate error
                    // below is raised. With no match, entity is left as the last breeder loaded.
                    foreach (var breederId in Params.Entity.BreederIds)
                    {
                        entity = InstanceFor<SowsGroupBreederDataProvider>(SowsGroupBreederDataProvider.Description).LoadBreeder(breederId);

                        if (entity.RegisterNo == text)
                        {
                            break;
                        }
                    }
                }

                // No breeder of the group matched, so the sow is looked up by register number
                // across the production unit.
                if (entity.RegisterNo != text)
                {
                    var result = InstanceFor<SowsGroupBreederDataProvider>(SowsGroupBreederDataProvider.Description).LoadBreeder(
                        InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value,
                        text);

                    if (result.IsSuccess)
                    {
                        if (result.Value != null)
                        {
                            entity = result.Value;
                        }
                        else
                        {
                            // Success but no sow found for that register number.
                            CheckBusinessError(BusinessErrorKindsCore.SowsGroupSowExist, "Core.Breeding.Errors.SowUnknown", text);
                        }
                    }
                    else
                    {
                        CheckBusinessResult(result);
                    }
                }
                else
                {
                    // The text matches a breeder already in the group; the error names that
                    // breeder and the group.
                    CheckBusinessError(BusinessErrorKindsCore.SowsGroupSowExist, "Core.Breeding.Errors.SowsGroupSowExist", entity.RegisterNo, Params.Entity.SowsGroupName);
                }
            }

            return entity;
        }

        protected override IEnumerable<SowsGroupBreederView> Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // Turns off error messages on the options before the base filter runs, which is why a
            // null options argument is rejected above.
            options.WithErrorMessage = false;

            return base.Filter(param, options, out autocompletion);
        }
    }
}
