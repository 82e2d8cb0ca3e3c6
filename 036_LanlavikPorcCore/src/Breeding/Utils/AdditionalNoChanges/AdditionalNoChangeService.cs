/*
 * Changes a breeder's additional identification number only after three checks pass, all inside
 * one data session. The breeder must exist, its breeding entry source must be null or
 * AllotedOutside, and the ExistBreeder lookup for the farm and target number must return false.
 * Each check adds its error to its own result, which is then merged into result. Every later step
 * runs only while result is still successful, so the first failing check stops the chain. The
 * update and the session completion happen only once all checks have passed.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges
{
    /// <summary>
    /// Implémentation du service de modification du numéro d'identification additionnel
    /// </summary>
    public class AdditionalNoChangeService : ServiceBase, IAdditionalNoChangeService
    {
        /// <summary>
        /// Permet de modifier le numéro d'identification additionnel d'un éleveur
        /// </summary>
        /// <param name="farmId">l'identifiant de l'élevage où se trouve l'animal</param>
        /// <param name="productionUnitId">l'identifiant de l'unité de production où se trouve l'animal</param>
        /// <param name="breederId">l'identifiant de l'animal</param>
        /// <param name="additionalNoTarget">nouveau numéro d'identification additionnel</param>
        /// <returns>renvoie un résultat positif</returns>
        public BusinessResult UpdateBreederAdditionalNo(Guid farmId, Guid productionUnitId, Guid breederId, String additionalNoTarget)
        {
            var result = new BusinessResult();

            // One session spans the three checks and the update, so the update runs in the same
            // session as the lookups that allowed it.
            using (var session = new PODataAccessSession(result))
            {
                BusinessResult<bool> resultExistBreeder = BreederDAL.ExistBreeder(ServiceContext.Current.DomainId, breederId);
                if (resultExistBreeder.IsSuccess)
                {
                    if (!resultExistBreeder.Value)
                    {
                        // The error goes on the lookup's own result, which is merged just below. A
                        // lookup that failed is merged as it is, without this error.
                        resultExistBreeder.AddError(BusinessErrorKindsCore.ErrorUtils.BreederNotExist, "Core.Breeding.Utils.AdditionalNoChanges.Errors.BreederNotExist");
                    }
                }

                result.Merge(resultExistBreeder);

                if (result.IsSuccess)
                {
                    var breedingEntrySourceResult = BreedingEntryDAL.LoadBreedingEntrySource(ServiceContext.Current.DomainId, breederId);
                    if (breedingEntrySourceResult.IsSuccess)
                    {
                        // A null source passes, as does AllotedOutside. Any other source blocks
                        // the change.
                        if (breedingEntrySourceResult.Value != null && breedingEntrySourceResult.Value != BreedingEntrySource.AllotedOutside)
                        {
                            breedingEntrySourceResult.AddError(BusinessErrorKindsCore.ErrorUtils.SourceInvalid, "Core.Breeding.Utils.AdditionalNoChanges.Errors.SourceInvalid");
                        }
                    }

                    result.Merge(breedingEntrySourceResult);
                }

                if (result.IsSuccess)
                {
                    // The check uses farmId rather than productionUnitId. A true result means the
                    // target number is already in use in that farm, and the update is refused.
                    var resultBreederExists = BreederDAL.ExistBreeder(ServiceContext.Current.DomainId, farmId, additionalNoTarget);

                    if (resultBreederExists.IsSuccess)
                    {
                        if (resultBreederExists.Value)
                        {
                            resultBreederExists.AddError(BusinessErrorKindsCore.ErrorUtils.AdditionalNoExist, "Core.Breeding.Utils.AdditionalNoChanges.Errors.AdditionalNoExist");
                        }
                    }

                    result.Merge(resultBreederExists);
                }

                if (result.IsSuccess)
                {
                    var resultAdditionalNoBreeder = AdditionalNoChangeDal.UpdateBreederAdditionalNo(ServiceContext.Current.DomainId, breederId, additionalNoTarget);
                    result.Merge(resultAdditionalNoBreeder);
                }

                if (result.IsSuccess)
                {
                    // Reached only when every check and the update have succeeded.
                    session.Complete();
                }
            }

            return result;
        }
    }
}
