/*
 * Exposes sow localization changes as a service. Two pass-through searches call
 * ChangeLocalizationDal with the current domain id. UpdateSowsLocalization checks the requested
 * moves before writing them: it loads the distinct target localizations, asks LocalizationService
 * which breeders occupy them, and records an error for each unknown or occupied target. Errors
 * accumulate in one BusinessResult, and the BreederDAL update runs only when there are none.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    public class ChangeLocalizationService : ServiceBase, IChangeLocalizationService
    {
        public BusinessResult UpdateSowsLocalization(Guid productionUnitId, List<ChangeLocalization> localizationSows)
        {
           if(localizationSows == null)
            {
                throw new ArgumentNullException("localizationSows");
            }
           BusinessResult result = new BusinessResult();
            //Vérification que les localisations surs sont existantes et / ou occupées
           BusinessResult<List<Localization>> localizationsResult = new BusinessResult<List<Localization>>();
           BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> localizationBreedersResult = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();
           // Distinct target ids mean that two sows sent to the same localization need only one
           // load and lookup.
           List<Guid> localizationIds = localizationSows.Where(sow => (!sow.NewLocalizationId.IsNullOrEmpty())).Select(sow => sow.NewLocalizationId.Value).Distinct().ToList();
            //vérif localisations : existances et monoanimale
           if (!localizationIds.IsNullOrEmpty())
            {
                localizationsResult = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, localizationIds);
                result.Merge(localizationsResult);
                if (result.IsSuccess)
                    localizationBreedersResult = LocalizationService.CheckMonoPlaceLocalizations(localizationsResult.Value);
            }
            //vérif animaux : existances et occupation locations
            foreach (var sow in localizationSows)
            {
                if (!sow.NewLocalizationId.IsNullOrEmpty())
                {
                    // An unknown target is recorded without stopping the loop, so errors for every
                    // sow are gathered.
                    if (!localizationsResult.Value.Exists(item => item.Id.IsEqual(sow.NewLocalizationId.Value)))
                    {
                        //Id de localisation inexistant
                        result.AddError(() => sow.NewLocalizationId, BusinessErrorKindsCore.Localization.CodeUnknown, "Core.Common.Localizations.Messages.LocalizationUnknown");
                    }
                    // A localization missing from the occupancy map raises no occupancy error.
                    if (localizationBreedersResult.Value.Any() && localizationBreedersResult.Value.ContainsKey(sow.NewLocalizationId.Value))
                    {
                        // The target is accepted only when its sole occupant, if any, is this sow.
                        // Example: a localization holding sow B and requested for sow A has
                        // another occupant, so it is reported occupied, citing B's RegisterNo; the
                        // same request for B passes.
                        if (!localizationBreedersResult.Value[sow.NewLocalizationId.Value].Exists(item => !item.Id.IsEqual(sow.SowId))
                            && localizationBreedersResult.Value[sow.NewLocalizationId.Value].Count <= 1)
                        {
                            continue;
                        }
                        //Localisation occupé.
                        result.AddError(() => sow.NewLocalizationId, BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", localizationBreedersResult.Value[sow.NewLocalizationId.Value][0].RegisterNo);
                    }
                }
            }
            if (result.IsSuccess)
            {
                // Sows without a target keep their null or empty value in the map. ToDictionary
                // throws ArgumentException if the same SowId appears twice.
                Dictionary<Guid, Guid?> dico = localizationSows.ToDictionary(item => item.SowId, item => item.NewLocalizationId);
                BusinessResult updateSowLocalization = BreederDAL.UpdateSowsLocalization(ServiceContext.Current.DomainId, productionUnitId, dico);
                result.Merge(updateSowLocalization);
            }
            return result;
        }

        public BusinessResult<List<ChangeLocalizationSow>> LoadSows(Guid productionUnitId, string text, int nb)
        {
            // Both LoadSows overloads supply the current context's domain id, so callers pass only
            // the production unit.
            return ChangeLocalizationDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, text, nb);
        }

        public BusinessResult<List<ChangeLocalizationSow>> LoadSows(Guid productionUnitId, List<Guid> ids)
        {
            return ChangeLocalizationDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, ids);
        }
    }
}
