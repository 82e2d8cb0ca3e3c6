/*
 * Manages pending animal career-initialisation lines for a production unit. It loads them together
 * with the user's default input values, adds and updates single lines after validation, deletes
 * them, and turns selected lines into breeding history. Every write path goes through
 * CheckAnimalCareerInitResources, which loads the lookups a batch of lines needs in one pass, runs
 * CheckAnimalCareerInitResource on each line and returns the BreederIds of the lines that failed.
 * IntegrateAnimalCareerInits keeps only the passing lines and hands them to InsertCareerInits,
 * which builds entry, covering, farrowing and weaning records (with a batch from CalculateBatchId
 * when batches are managed); the integrated lines are then deleted from the pending set. Results
 * travel as BusinessResult objects merged step by step, and each stage runs only while the merged
 * result is still successful. SaveDefaultValues and LoadDefaultValues store and read the form
 * defaults as a string dictionary under the same keys.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using System.Globalization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Gestion des initialisation de carrières
    /// </summary>
    public class CareerInitService : ServiceBase, ICareerInitService
    {
        #region Load

        /// <summary>
        /// Lecture du fichier d'initialisation carrières
        /// </summary>
        /// <param name="poContext">Option de sécurité</param>
        /// <returns>Fichier initialisation carrière</returns>
        public BusinessResult<AnimalCareerInitLoaded> LoadAnimalCareerInits(int specificationId, POContext poContext, Guid userId)
        {
            // poContext is dereferenced for FarmId and ProductionUnitId below, so a null context
            // fails here with an argument error rather than a null reference part-way through the
            // load.
            if (poContext == null)
            {
                throw new ArgumentNullException("poContext");
            }

            BusinessResult<AnimalCareerInitLoaded> br = new BusinessResult<AnimalCareerInitLoaded>();

            // The session is given br, and Complete is called at the end whether or not the loads
            // succeeded.
            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                br.Value = new AnimalCareerInitLoaded();
                // No id filter is passed, so this loads every pending line of the current domain
                // for the context, unlike the overload used during integration, which takes the
                // requested ids.
                BusinessResult<List<AnimalCareerInit>> brAnimalCareerInits = CareerInitDal.LoadAnimalCareerInits(ServiceContext.Current.DomainId, poContext);
                br.Merge(brAnimalCareerInits);
                if (brAnimalCareerInits.IsSuccess)
                {
                    // An empty result only skips AddRange; the default values below are still
                    // loaded, so the form can open with defaults and no lines.
                    if (brAnimalCareerInits.Value.Any())
                    {
                        br.Value.AnimalCareerInits.AddRange(brAnimalCareerInits.Value);
                    }
                    // Default values are read only when the lines loaded. FarmId and
                    // ProductionUnitId must both be set, since Value is read directly. If this
                    // load fails, its errors are merged into br and DefaultValueAnimalCareerInit
                    // stays unset, while the loaded lines remain in the result.
                    BusinessResult<DefaultValueAnimalCareerInit> br1 = LoadDefaultValues(specificationId, poContext.FarmId.Value, poContext.ProductionUnitId.Value, userId);
                    br.Merge(br1);
                    if (br1.IsSuccess)
                    {
                        br.Value.DefaultValueAnimalCareerInit = br1.Value;
                    }
                }

                session.Complete();
            }
            return br;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Mise à jour d'une ligne d'initialisation d'animal dans la carriere
        /// </summary>
        /// <param name="specificationId">identifiant de la spécification option de sécurité</param>
        /// <param name="poContext">option de securité</param>
        /// <param name="animalCareerInit">AnimalCareerInit</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult UpdateAnimalCareerInit(int specificationId, POContext poContext, AnimalCareerInit animalCareerInit)
        {
            if (poContext == null)
            {
                throw new ArgumentNullException("poContext");
            }

            BusinessResult br = new BusinessResult();
            BusinessResult brCheck = new BusinessResult();
            List<AnimalCareerInit> animalCareerInitList = new List<AnimalCareerInit>();
            animalCareerInitList.Add(animalCareerInit);
            // The single line is wrapped in a list so it goes through the same batch validation
            // used at integration. The returned BreederIds are not needed here; only the merged
            // errors decide whether the write happens.
            brCheck = CheckAnimalCareerInitResources(specificationId, ServiceContext.Current.DomainId, poContext, animalCareerInitList);
            br.Merge(brCheck);
            // Any validation error blocks the update, including a failed lookup inside the check,
            // so an invalid line is never written.
            if (br.IsSuccess)
            { 
                // Only the production unit id from the context is passed to the DAL on update,
                // whereas the add path below passes the whole context.
                br.Merge(CareerInitDal.UpdateAnimalCareerInit(ServiceContext.Current.DomainId, poContext.ProductionUnitId.Value, animalCareerInit));
            }
            return br;
        }

        /// <summary>
        /// Creation d'une ligne d'initialisation d'animal dans la carriere
        /// </summary>
        /// <param name="specificationId">identifiant de la spécification</param>
        /// <param name="poContext">option de securité</param>
        /// <param name="animalCareerInit">AnimalCareerInit</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult AddAnimalCareerInit(int specificationId, POContext poContext, AnimalCareerInit animalCareerInit)
        {
            BusinessResult br = new BusinessResult();
            BusinessResult brCheck = new BusinessResult();
            List<AnimalCareerInit> animalCareerInitList = new List<AnimalCareerInit>();
            animalCareerInitList.Add(animalCareerInit);
            // Same validation as UpdateAnimalCareerInit. The line is inserted only if it passed
            // every check, and the check's errors are returned to the caller.
            brCheck = CheckAnimalCareerInitResources(specificationId, ServiceContext.Current.DomainId, poContext, animalCareerInitList);
            br.Merge(brCheck);
            if (br.IsSuccess)
            {
                br.Merge(CareerInitDal.AddAnimalCareerInit(ServiceContext.Current.DomainId, poContext, animalCareerInit));
            }
            return br;
        }

        /// <summary>
        /// Réinitialisation du fichier.
        /// </summary>
        /// <param name="ids">liste des ids des animaux a supprimer</param>
        /// <returns>Résultat de la suppression</returns>
        public BusinessResult<List<Guid>> DeleteAnimalCareerInits(List<Guid> ids)
        {
            // Value starts as an empty list, so callers never receive null, and nothing is added
            // to it here. The outcome of the delete is carried only by the merged errors. The ids
            // go to the DAL unchanged, scoped to the current domain.
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>{ Value = new List<Guid>() };
            br.Merge(CareerInitDal.DeleteAnimalCareerInits(ServiceContext.Current.DomainId, ids));
            return br;
        }

        /// <summary>
        /// Intégration des lignes d'initialisation dans la carrière des animaux
        /// </summary>
        /// <param name="specificationId">identifiant de la spécification</param>
        /// <param name="poContext">option de securité</param>
        /// <param name="animalCareerInitIds">identifiants des lignes à intégrer</param>
        /// <returns>Identifiants des animaux intégrés</returns>
        public BusinessResult<List<Guid>> IntegrateAnimalCareerInits(int specificationId, POContext poContext, List<Guid> animalCareerInitIds)
        {
            if (poContext == null)
            {
                throw new ArgumentNullException("poContext");
            }

            // br.Value collects the BreederIds of the lines that were actually integrated. It
            // stays empty when no line passes validation or when the insert or delete fails.
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
            br.Value = new List<Guid>();
            // brCheck is declared outside the session block so that its per-line errors can be
            // merged after the commit decision at the end of the block.
            BusinessResult<List<Guid>> brCheck = new BusinessResult<List<Guid>>();
            int domainId = ServiceContext.Current.DomainId;

            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                // Only the lines whose ids were requested are loaded and validated.
                BusinessResult<List<AnimalCareerInit>> brAnimalCareerInits = CareerInitDal.LoadAnimalCareerInits(domainId, poContext, animalCareerInitIds);
                br.Merge(brAnimalCareerInits);
                BusinessResult<PreferenceBatchesManagement> brBatchesManagement = new BusinessResult<PreferenceBatchesManagement>();
                if (br.IsSuccess)
                {
                    PreferenceService preferenceService = new PreferenceService();
                    // The batches management preference tells InsertCareerInits whether to assign
                    // batches. It is loaded before any validation, so a failed preference load
                    // stops the whole integration.
                    brBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, poContext.ProductionUnitId.Value);
                    br.Merge(brBatchesManagement);
                }
                // Nothing is done when no line was loaded or the preference came back null. In
                // that case br stays successful with an empty Value, and the session still
                // completes.
                if (br.IsSuccess && brBatchesManagement.Value != null && brAnimalCareerInits.Value.Any())
                {
                    // The lines are checked again here against the lookups as they stand now, even
                    // if they passed when they were saved.
                    brCheck = CheckAnimalCareerInitResources(specificationId, domainId, poContext, brAnimalCareerInits.Value);
                    List<AnimalCareerInit> validAnimalCareerInits = new List<AnimalCareerInit>();
                    // A null Value from the check means a lookup itself failed;
                    // validAnimalCareerInits then stays empty and no line is integrated.
                    // Otherwise, lines whose BreederId is in the failure list are dropped and the
                    // rest go ahead, so one bad line does not hold back the others.
                    if (brCheck.Value != null && brAnimalCareerInits.Value.Any())
                    {
                        validAnimalCareerInits = brAnimalCareerInits.Value.Where(item => !brCheck.Value.Contains(item.BreederId)).ToList();
                    }
                    if (validAnimalCareerInits.Any())
                    {
                        // BatchesManagementMode decides whether InsertCareerInits loads a batch
                        // schedule and gives each record a batch.
                        br.Merge(InsertCareerInits(specificationId, domainId, poContext, validAnimalCareerInits, brBatchesManagement.Value.BatchesManagementMode));
                        List<Guid> integratedIds = new List<Guid>();
                        if (br.IsSuccess)
                        {
                            // Lines are removed from the pending set by BreederId, the same id
                            // kind DeleteAnimalCareerInits receives from its callers. The removal
                            // happens only after every insert succeeded, inside the same session.
                            integratedIds = validAnimalCareerInits.Select(item => item.BreederId).ToList();
                            br.Merge(CareerInitDal.DeleteAnimalCareerInits(domainId, integratedIds));
                        }
                        if (br.IsSuccess && integratedIds.Any())
                        {
                            br.Value.AddRange(integratedIds);
                        }
                    }
                }

                // Complete is reached only while br is still successful after the loads, the
                // inserts and the delete.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
                // brCheck is merged after the commit decision, so the per-line validation errors
                // reach the caller while the valid lines are still committed. Merging it before
                // that test would let any invalid line prevent the commit.
                br.Merge(brCheck);
            }
            return br;
        }

        /// <summary>
        /// Validates a batch of lines and returns the BreederIds of the lines that failed, or a
        /// null Value when a lookup could not be loaded. Each lookup is loaded once for the whole
        /// batch using distinct ids, and each line is then checked against the loaded lists. The
        /// per-line errors are also merged into the result, so callers get both the failing ids and
        /// their messages.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "domainId", Justification = "Autorisé dans les contrôles de ressources")]
        private static BusinessResult<List<Guid>> CheckAnimalCareerInitResources(int specificationId, int domainId, POContext poContext, List<AnimalCareerInit> animalCareerInits)
        {
            PreferenceService preferenceWS = new PreferenceService();
            BusinessResult<PreferenceLimit> brPreferenceLimit = new BusinessResult<PreferenceLimit>();
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
            br.Value = new List<Guid>();
            BusinessResult<List<string>> brCheckPresentSow = new BusinessResult<List<string>>();
            BusinessResult<List<string>> brCheckPresentBoar = new BusinessResult<List<string>>();
            BusinessResult<List<BoarLookup>> brBoar = new BusinessResult<List<BoarLookup>>();
            BusinessResult<List<CoveringType>> brCoveringType = new BusinessResult<List<CoveringType>>();
            BusinessResult<List<RegisterNoUse>> brRegisterNo = new BusinessResult<List<RegisterNoUse>>();
            BusinessResult<List<Guid>> brFarmThirdsValid = new BusinessResult<List<Guid>>();
            BusinessResult<List<Guid>> brBreedsValid = new BusinessResult<List<Guid>>();
            BusinessResult<List<string>> brTempHerdAdditionalNoExist = new BusinessResult<List<string>>();
            BusinessResult<List<string>> brTattooingAdditionalNoExist = new BusinessResult<List<string>>();

            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                // Additional-number input is treated as required by default. Only a stored value
                // of the ImportExport301 preference at Dossier level for the farm can turn it off;
                // an unset value keeps true.
                bool isInputAdditionalNo = true;
                BusinessResult<bool?> brIsAdditionalNoInput = PreferenceDal.LoadPreferenceValue<bool>(specificationId, domainId, Preference.ImportExport301, null, level : SaveLevel.Dossier, levelId: poContext.FarmId);
                br.Merge(brIsAdditionalNoInput);
                if (brIsAdditionalNoInput.IsSuccess)
                {
                    if (brIsAdditionalNoInput.Value.HasValue)
                    {
                        isInputAdditionalNo = brIsAdditionalNoInput.Value.GetValueOrDefault(true);
                    }
                }
                if (br.IsSuccess)
                {
                    brPreferenceLimit = preferenceWS.LoadPreferenceBreedingLimit(specificationId);
                    br.Merge(brPreferenceLimit);
                }
                // When additional numbers are not input, the four additional-number lookups are
                // skipped and their results stay as created. The per-line check guards each of
                // those lists against null.
                if (br.IsSuccess & isInputAdditionalNo)
                {
                    // Only non-empty additional numbers are sent to the lookups. An empty one is
                    // caught per line by the mandatory check instead.
                    List<string> additionalNosSow = animalCareerInits.Cast<AnimalCareerInit>().Where(item => !string.IsNullOrEmpty(item.AdditionalNo)).Select(item => item.AdditionalNo).ToList();
                    // Each of the four lookups in this block yields additional numbers that clash
                    // with existing data: a breeder present now or earlier on the farm, an AI
                    // boar, a temporary herd entry and a tattooing entry. The per-line check
                    // matches AdditionalNo against these lists with Contains.
                    brCheckPresentSow = BreederDAL.CheckPresentOrWasPresent(ServiceContext.Current.DomainId, poContext.FarmId.Value, additionalNosSow);
                    br.Merge(brCheckPresentSow);
                    if (br.IsSuccess)
                    {
                        brCheckPresentBoar = BoarDal.ExistBoarAIs(ServiceContext.Current.DomainId, poContext.FarmId.Value, additionalNosSow);
                        br.Merge(brCheckPresentBoar);
                    }
                    if (br.IsSuccess)
                    {
                        brTempHerdAdditionalNoExist = CareerInitDal.ExistTempHerdAdditionalNos(domainId, poContext.FarmId.Value, additionalNosSow);
                        br.Merge(brTempHerdAdditionalNoExist);
                    }
                    if (br.IsSuccess)
                    {
                        brTattooingAdditionalNoExist = CareerInitDal.ExistTattooingAdditionalNos(domainId, poContext.FarmId.Value, additionalNosSow);
                        br.Merge(brTattooingAdditionalNoExist);
                    }
                }
                if (br.IsSuccess)
                {
                    // Boar ids are deduplicated, so several lines with the same boar cause a
                    // single load. When no line names a boar, no load is made and brBoar is merged
                    // as created.
                    List<Guid> boarIds = animalCareerInits.Where(item => !GuidHelper.IsNullOrEmpty(item.BoarId)).Select(item => item.BoarId.Value).Distinct().ToList();
                    if (boarIds.Any())
                    {
                        brBoar = BoarDal.LoadBoars(domainId, poContext.FarmId.Value, poContext.ProductionUnitId.Value, boarIds);
                    }
                    br.Merge(brBoar);
                }
                if (br.IsSuccess)
                {
                    // Covering types are loaded only when at least one line names one. The
                    // per-line check reads coveringTypes only for lines that have a
                    // CoveringTypeId.
                    List<Guid> coveringTypeIds = animalCareerInits.Where(item => !GuidHelper.IsNullOrEmpty(item.CoveringTypeId)).Select(item => item.CoveringTypeId.Value).Distinct().ToList();
                    if (coveringTypeIds.Any())
                    {
                        brCoveringType = CoveringTypeDal.LoadCoveringTypes(domainId, coveringTypeIds);
                        br.Merge(brCoveringType);
                    }
                }
                if (br.IsSuccess)
                {
                    // Register numbers are neither filtered nor deduplicated. Every line's value
                    // is checked for existing use in the production unit, and the result carries a
                    // use flag for each number.
                    List<string> registerNos = animalCareerInits.Select(item => item.RegisterNo).ToList();
                    brRegisterNo = BreederDAL.ExistRegisterNos(ServiceContext.Current.DomainId, poContext.ProductionUnitId.Value, registerNos);
                    br.Merge(brRegisterNo);
                }
                if (br.IsSuccess)
                {
                    // Birth thirds, and breeds below, are checked in bulk: the DAL returns the ids
                    // that are valid, and any id a line holds that is missing from that list is
                    // flagged for that line.
                    List<Guid> birthThirdIds = animalCareerInits.Where(item => item.BirthThirdId.HasValue).Select(item => item.BirthThirdId.Value).Distinct().ToList();
                    if (birthThirdIds.Any())
                    {
                        brFarmThirdsValid = ThirdDAL.IsFarmThirds(ServiceContext.Current.DomainId, birthThirdIds);
                        br.Merge(brFarmThirdsValid);
                    }
                }
                if (br.IsSuccess)
                {
                    List<Guid> breedIds = animalCareerInits.Where(item => item.BreedId.HasValue).Select(item => item.BreedId.Value).Distinct().ToList();
                    if (breedIds.Any())
                    {
                        brBreedsValid = BreedDal.ExistBreeds(ServiceContext.Current.DomainId, breedIds);
                        br.Merge(brBreedsValid);
                    }
                }
                // Per-line checks run only when every lookup succeeded. Each failing line's
                // BreederId is recorded and its errors are merged, so one result can carry errors
                // for several lines.
                if (br.IsSuccess)
                {
                    foreach (AnimalCareerInit animalCareerInit in animalCareerInits)
                    {
                        BusinessResult brCheck = CheckAnimalCareerInitResource(animalCareerInit, brCheckPresentSow.Value, brCheckPresentBoar.Value, brTempHerdAdditionalNoExist.Value, brTattooingAdditionalNoExist.Value, brRegisterNo.Value, brFarmThirdsValid.Value, brBreedsValid.Value, brCoveringType.Value, brBoar.Value, brPreferenceLimit.Value, isInputAdditionalNo);
                        if (!brCheck.IsSuccess)
                        {
                            br.Value.Add(animalCareerInit.BreederId);
                        }
                        br.Merge(brCheck);
                    }
                }
                else
                {
                    // A null Value, as opposed to an empty list, tells IntegrateAnimalCareerInits
                    // that no line could be judged, so none of them is integrated.
                    br.Value = null;
                }

                // Complete is called whatever the outcome of the checks.
                session.Complete();
            }

            return br;
        }

      /// <summary>
      /// Checks one line against the preloaded lookup lists and collects all of its violations
      /// rather than stopping at the first one, each attached to the offending property. For
      /// example, a line whose AdditionalNo appears in both checkPresent and
      /// existTattooingAdditionalNos gets two errors on AdditionalNo. The caller treats any error
      /// as a failed line.
      /// </summary>
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Autorisé pour cette procédure")]
       private static BusinessResult CheckAnimalCareerInitResource(AnimalCareerInit animalCareerInit, List<string> checkPresent, List<string> existBoarAIs, List<string> existTempHerdAdditionalNos, List<string> existTattooingAdditionalNos, List<RegisterNoUse> existRegisterNo, List<Guid> birthThirdsValid, List<Guid> breedsValid, List<CoveringType> coveringTypes, List<BoarLookup> boars, PreferenceLimit preferenceLimit, bool isInputAdditionalNo)
       {
           BusinessResult br = new BusinessResult();
           // The mandatory check follows the preference passed in: when additional numbers are not
           // input, an empty value is accepted.
           if (isInputAdditionalNo && string.IsNullOrEmpty(animalCareerInit.AdditionalNo))
           {
               br.AddError(() => animalCareerInit.AdditionalNo, BusinessErrorKindsCore.AdditionalNoEmpty, "Core.Breeding.Inputs.CareerInit.Errors.AdditionalNoMandatory");
           }
           if (checkPresent != null && checkPresent.Contains(animalCareerInit.AdditionalNo))
           {
               br.AddError(() => animalCareerInit.AdditionalNo, BusinessErrorKindsCore.BreederPresent, "Core.Breeding.Inputs.Entries.Errors.BreederPresent");
           }
           if (existBoarAIs != null && existBoarAIs.Contains(animalCareerInit.AdditionalNo))
           {
               br.AddError(() => animalCareerInit.AdditionalNo, BusinessErrorKindsCore.BoarAIPresent, "Core.Breeding.Inputs.Entries.Errors.BoarAIPresent");
           }
           if (existTempHerdAdditionalNos != null && existTempHerdAdditionalNos.Contains(animalCareerInit.AdditionalNo))
           {
               br.AddError(() => animalCareerInit.AdditionalNo, BusinessErrorKindsCore.BreederPresentWithNo, "Core.Breeding.Inputs.CareerInit.Errors.TempHerdAdditionalNoAllreadyExists");
           }
           if (existTattooingAdditionalNos != null && existTattooingAdditionalNos.Contains(animalCareerInit.AdditionalNo))
           {
               br.AddError(() => animalCareerInit.AdditionalNo, BusinessErrorKindsCore.BreederPresentWithNo, "Core.Breeding.Inputs.CareerInit.Errors.TattooingAdditionalNoAllreadyExists");
           }
           // A register number counts as taken only when a matching entry has IsRegisterNoUse set.
           // A match with the flag off is not an error.
           if (existRegisterNo != null && existRegisterNo.FirstOrDefault(item => item.RegisterNo == animalCareerInit.RegisterNo && item.IsRegisterNoUse) != null)
           {
               br.AddError(() => animalCareerInit.RegisterNo, BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.Inputs.Entries.Errors.RegisterNoExistWithNo", new[] { animalCareerInit.RegisterNo });
           }
           // An unset birth third, or breed below, is accepted. A set one must appear in the valid
           // list, and a null list makes it fail.
           if (animalCareerInit.BirthThirdId.HasValue)
           {
               if (birthThirdsValid == null || !birthThirdsValid.Contains(animalCareerInit.BirthThirdId.Value))
               {
                   br.AddError(() => animalCareerInit.BirthThirdId, BusinessErrorKindsCore.FarmThirdInvalid, "Core.Breeding.Inputs.Entries.Errors.FarmThirdInvalid");
               }
           }
           if (animalCareerInit.BreedId.HasValue)
           {
               if (breedsValid == null || !breedsValid.Contains(animalCareerInit.BreedId.Value))
               {
                   br.AddError(() => animalCareerInit.BreedId, BusinessErrorKindsCore.BreedInvalid, "Core.Breeding.Inputs.Entries.Errors.BreedInvalid");
               }
           }

           // The covering type is resolved first because its boar origin feeds the boar rule.
           // Without a type, a null origin is passed on.
           CoveringType coveringType = !animalCareerInit.CoveringTypeId.HasValue? null : coveringTypes.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, animalCareerInit.CoveringTypeId));
           CoveringTypeBoarOrigin? coveringTypeBoarOrigin = coveringType == null ? (CoveringTypeBoarOrigin?)null : coveringType.BoarOrigin;
           // If the boar id is not among the loaded boars, boar is null and
           // BreedingCoveringRule.CheckCoveringBoar judges that case. Its violations are moved
           // onto the BoarId property so they appear against the boar field.
           if (!GuidHelper.IsNullOrEmpty(animalCareerInit.BoarId))
           {
               BoarLookup boar = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, animalCareerInit.BoarId));
               BusinessResult brCheck = BreedingCoveringRule.CheckCoveringBoar(animalCareerInit.CoveringDate, coveringTypeBoarOrigin, boar, preferenceLimit);
               br.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.BoarId, brCheck));
           }
           // A covering type id that the covering type load did not return is reported as invalid.
           if (animalCareerInit.CoveringTypeId.HasValue && !coveringTypes.Exists(item => GuidHelper.IsEqual(item.Id, animalCareerInit.CoveringTypeId)))
           {
               br.AddError(() => animalCareerInit.CoveringTypeId, BusinessErrorKindsCore.CoveringTypeInvalid, "Core.Breeding.Inputs.Coverings.Errors.CoveringTypeInvalid");
           }
           return br;
       }

        /// <summary>
        /// Turns validated lines into breeding records and writes them in one session. Each line
        /// gets one entry, plus a covering, farrowing or weaning only when the matching date is
        /// set. Entries are saved first, then coverings, farrowings and weanings, each only while
        /// the result is still successful. The session completes only if every write succeeded.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Autorisé pour cette procédure")]
        private static BusinessResult InsertCareerInits(int specificationId, int domainId, POContext poContext, List<AnimalCareerInit> animalCareerInits, BatchesManagementMode batchesManagementMode)
        {
            BusinessResult br = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                List<BreedingEntry> breedingEntries = new List<BreedingEntry>();
                List<BreedingCovering> breedingCoverings = new List<BreedingCovering>();
                List<BreedingFarrowing> breedingFarrowings = new List<BreedingFarrowing>();
                List<BreedingWeaning> breedingWeanings = new List<BreedingWeaning>();
                BusinessResult<BatchSchedule> brBatchSchedule = new BusinessResult<BatchSchedule>();

                // The sow farrowing part batch schedule is loaded only when batches are managed.
                // With NoManaged, every record gets a null BatchId.
                if (br.IsSuccess && (batchesManagementMode != BatchesManagementMode.NoManaged))
                {
                    brBatchSchedule = (new BatchService()).LoadBatchSchedule(specificationId, poContext.ProductionUnitId.Value, BatchPart.SowFarrowingPart);
                    br.Merge(brBatchSchedule);
                }

                if (br.IsSuccess)
                {
                    // Construction des entités pour les IA
                    foreach (AnimalCareerInit animalCareerInit in animalCareerInits)
                    {
                        Guid? batchId = null;
                        // A batch id is computed per line from its dates. The same id is then
                        // given to that line's covering, farrowing and weaning.
                        if (batchesManagementMode != BatchesManagementMode.NoManaged && brBatchSchedule != null && brBatchSchedule.Value != null)
                        {
                            BusinessResult<Guid?> brBatchId = CalculateBatchId(animalCareerInit, brBatchSchedule.Value);
                            if (br.IsSuccess)
                            {
                                if (brBatchId.Value.HasValue)
                                {
                                    batchId = brBatchId.Value;
                                }
                            }
                        }
                        // Without a covering date, an empty covering is created only so that
                        // CreateEntryEntity has an argument. It is neither attached to the entry
                        // nor saved.
                        BreedingCovering breedingCovering = new BreedingCovering();
                        if (animalCareerInit.CoveringDate.HasValue)
                        {
                            breedingCovering = CreateCoveringEntity(animalCareerInit, batchId);
                        }
                        BreedingEntry breedingEntry = CreateEntryEntity(animalCareerInit, breedingCovering);
                        breedingEntries.Add(breedingEntry);

                        // A covering on or after the entry date is saved as its own record, while
                        // one before the entry date is attached to the entry by CreateEntryEntity.
                        // For example, an entry on day 10 with a covering on day 5 gives an entry
                        // carrying the covering, while a covering on day 12 gives a separate
                        // covering record. The two tests are complementary, so each covering lands
                        // in one place only.
                        if (animalCareerInit.CoveringDate.HasValue && animalCareerInit.CoveringDate.IsGreaterThanOrEqualTo(animalCareerInit.EntryDate))
                        {
                            breedingCoverings.Add(breedingCovering);
                        }

                        if (animalCareerInit.FarrowingDate.HasValue)
                        {
                            BreedingFarrowing breedingFarrowing = CreateFarrowingEntity(animalCareerInit, batchId);
                            breedingFarrowings.Add(breedingFarrowing);
                        }

                        if (animalCareerInit.WeaningDate.HasValue)
                        {
                            BreedingWeaning breedingWeaning = CreateWeaningEntity(animalCareerInit, batchId);
                            breedingWeanings.Add(breedingWeaning);
                        }
                    }
                }

                // Entries are written before any event. The coverings, farrowings and weanings
                // that follow carry the same BreederId as their SowId.
                br.Merge(BreedingEntryDAL.AddBreedingEntries(domainId, poContext.FarmId.Value, poContext.ProductionUnitId.Value, breedingEntries));
                if (br.IsSuccess && breedingCoverings.Any())
                {
                    br.Merge(BreedingCoveringDal.AddBreedingCoverings(domainId, poContext.FarmId.Value, poContext.ProductionUnitId.Value, breedingCoverings));
                }
                if (br.IsSuccess && breedingFarrowings.Any())
                {
                    // Farrowings are added with an empty FarrowingSow list alongside them.
                    br.Merge(BreedingFarrowingDal.AddBreedingFarrowings(domainId, poContext.FarmId.Value, poContext.ProductionUnitId.Value, breedingFarrowings, new List<FarrowingSow>()));
                }
                if (br.IsSuccess && breedingWeanings.Any())
                {
                    br.Merge(BreedingWeaningDal.AddBreedingWeanings(domainId, poContext.FarmId.Value, poContext.ProductionUnitId.Value, breedingWeanings));
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Créée l'entité BreedingCovering avec les valeurs de AnimalCareerInit
        /// </summary>
        /// <param name="animalCareerInit"> AnimalCareerInit à créer</param>
        /// <param name="batchId">Id lot</param>
        /// <returns>Entité BreedingCovering avec les valeurs entrées</returns>
        private static BreedingCovering CreateCoveringEntity(AnimalCareerInit animalCareerInit, Guid? batchId)
        {
            // LastParity is read with Value, so a line with a covering date must carry a last
            // parity or this throws InvalidOperationException. Farrowing and weaning use
            // GetValueOrDefault and fall back to 0. The covering is marked real and takes the sow,
            // batch, type and first boar from the line.
            return new BreedingCovering
            {
                Id = Guid.NewGuid(),
                SowId = animalCareerInit.BreederId,
                BatchId = batchId,
                CoveringDate = animalCareerInit.CoveringDate,
                CoveringTypeId = animalCareerInit.CoveringTypeId,
                BoarId1 = animalCareerInit.BoarId,
                Parity = animalCareerInit.LastParity.Value,
                IsReal = true,
                RemarkValues = new RemarkValues
                            {
                                ConceptKind = RemarkConceptKind.Breeding,
                                SubConceptKind = RemarkSubConceptKind.Second
                            }
            };
        }

        /// <summary>
        /// Créé l'entité BreedingEntry avec les valeurs de AnimalCareerInit
        /// </summary>
        /// <param name="animalCareerInit"> AnimalCareerInit à créer</param>
        /// <param name="breedingCovering">Entité BreedingCovering</param>
        /// <returns>Entité BreedingEntry avec les valeurs entrées</returns>
        private static BreedingEntry CreateEntryEntity(AnimalCareerInit animalCareerInit, BreedingCovering breedingCovering)
        {
            BreedingEntry entry = new BreedingEntry();
            entry.Id = Guid.NewGuid();
            // The breeder's Id is the line's BreederId. That id is also the SowId of the line's
            // other records and the key used to remove the line after integration.
            entry.Breeder.Id = animalCareerInit.BreederId;
            entry.Breeder.BreedId = animalCareerInit.BreedId;
            entry.Breeder.BirthDate = animalCareerInit.BirthDate;
            entry.Breeder.BirthThirdId = animalCareerInit.BirthThirdId;
            entry.Breeder.AdditionalNo = animalCareerInit.AdditionalNo;
            entry.Breeder.RegisterNo = animalCareerInit.RegisterNo;
            // The register number is written as given, with renumbering turned off.
            entry.Breeder.IsRegisterNoToRenumber = false;
            entry.Breeder.Sex = animalCareerInit.Sex;
            entry.EntryDate = animalCareerInit.EntryDate;
            // The entry parity comes from EntryParity, whereas the covering, farrowing and weaning
            // use LastParity, so the two can differ for one line.
            entry.Parity = animalCareerInit.EntryParity;
            entry.Nature = BreedingEventNature.CareerEntry;
            if (animalCareerInit.CoveringDate.HasValue)
            {
                // Only a covering before the entry date is attached to the entry. The matching
                // test in InsertCareerInits keeps such a covering out of the separate covering
                // list.
                if (animalCareerInit.CoveringDate.IsLessThan(animalCareerInit.EntryDate))
                {
                    entry.Covering = breedingCovering;
                }
            }
            entry.Source = BreedingEntrySource.Init;
            // Each record kind gets its own remark sub-concept: First for the entry, Second for
            // the covering, Fifth for the farrowing and Sixth for the weaning.
            entry.RemarkValues = new RemarkValues
            {
                ConceptKind = RemarkConceptKind.Breeding,
                SubConceptKind = RemarkSubConceptKind.First
            };
            return entry;
        }

        /// <summary>
        /// Créé l'entité BreedingFarrowing avec les valeurs de AnimalCareerInit
        /// </summary>
        /// <param name="animalCareerInit"> AnimalCareerInit à créer</param>
        /// <param name="batchId">Id lot</param>
        /// <returns>Entité BreedingFarrowing avec les valeurs entrées</returns>
        private static BreedingFarrowing CreateFarrowingEntity(AnimalCareerInit animalCareerInit, Guid? batchId)
        {
            BreedingFarrowing breedingFarrowing = new BreedingFarrowing();
            // Missing counts default to 0, and total born is live born plus stillborn. For
            // example, 11 live born with no stillborn value gives 11 total and 0 stillborn.
            breedingFarrowing = new BreedingFarrowing
            {
                Id = Guid.NewGuid(),
                SowId = animalCareerInit.BreederId,
                BatchId = batchId,
                Parity = animalCareerInit.LastParity.GetValueOrDefault(),
                FarrowingDate = animalCareerInit.FarrowingDate,
                LivebornNumber = animalCareerInit.LivebornNumber.GetValueOrDefault(),
                StillbornNumber = animalCareerInit.StillbornNumber.GetValueOrDefault(),
                TotalBornNumber = animalCareerInit.LivebornNumber.GetValueOrDefault() + animalCareerInit.StillbornNumber.GetValueOrDefault(),
                AdoptedNumber = animalCareerInit.AdoptedNumber.GetValueOrDefault(),
                RemovedNumber = animalCareerInit.RemovedNumber.GetValueOrDefault(),
                DeadNumber = animalCareerInit.DeadNumber.GetValueOrDefault(),
                FarrowingRemarkValues = new RemarkValues
                {
                    ConceptKind = RemarkConceptKind.Breeding,
                    SubConceptKind = RemarkSubConceptKind.Fifth
                }
            };
            return breedingFarrowing;
        }

        /// <summary>
        /// Créé l'entité BreedingWeaning avec les valeurs de AnimalCareerInit
        /// </summary>
        /// <param name="animalCareerInit"> AnimalCareerInit à créer</param>
        /// <param name="batchId">Id lot</param>
        /// <returns>Entité BreedingWeaning avec les valeurs entrées</returns>
        private static BreedingWeaning CreateWeaningEntity(AnimalCareerInit animalCareerInit, Guid? batchId)
        {
            // The weaning is never flagged to cull, carries the CareerWeaning nature, and its
            // weaned count is 0 when the line has none.
            BreedingWeaning breedingWeaning = new BreedingWeaning
            {
                Id = Guid.NewGuid(),
                SowId = animalCareerInit.BreederId,
                BatchId = batchId,
                ToCull = false,
                Parity = animalCareerInit.LastParity.GetValueOrDefault(),
                WeaningDate = animalCareerInit.WeaningDate,
                WeaningNature = BreedingEventNature.CareerWeaning,
                WeanedByNumber = animalCareerInit.WeanedNumber.GetValueOrDefault(),
                WeaningRemarkValues = new RemarkValues
                {
                    ConceptKind = RemarkConceptKind.Breeding,
                    SubConceptKind = RemarkSubConceptKind.Sixth
                }
            };
            return breedingWeaning;
        }

        /// <summary>
        /// Picks a batch with BatchRule.GetDefaultBatch from the most advanced event the line
        /// records: weaning before farrowing before covering. A line without a covering date gets
        /// no call to the rule. A covering alone is a CareerPreviousCovering when it precedes the
        /// entry date and a CareerCovering otherwise; for example, a covering on day 5 with entry
        /// on day 10 gives CareerPreviousCovering. All three dates are passed to the rule whatever
        /// kind is chosen.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Autorisé pour cette procédure")]
        private static BusinessResult<Guid?> CalculateBatchId(AnimalCareerInit animalCareerInit, BatchSchedule batchSchedule)
        {
            BusinessResult<Guid?> br = new BusinessResult<Guid?>();
            Guid eventId = Guid.Empty;
            if (animalCareerInit.CoveringDate.HasValue)
            {
                // Spécifier le type d'event etv la nature pour le metier de calcul de lot
                BreedingEventKind kind = BreedingEventKind.None;
                BreedingEventNature nature = BreedingEventNature.Generic;

                if (animalCareerInit.WeaningDate.HasValue)
                {
                    kind = BreedingEventKind.Weaning;
                    nature = BreedingEventNature.CareerWeaning;
                }
                else if (animalCareerInit.FarrowingDate.HasValue)
                {
                    kind = BreedingEventKind.Farrowing;
                    nature = BreedingEventNature.Generic;
                }
                else if (animalCareerInit.CoveringDate.HasValue)
                {
                    kind = BreedingEventKind.SowCovering;
                    nature = animalCareerInit.CoveringDate.IsLessThan(animalCareerInit.EntryDate) ? BreedingEventNature.CareerPreviousCovering : BreedingEventNature.CareerCovering;
                }
                eventId = Guid.Empty;
                br = BatchRule.GetDefaultBatch(new BatchBreedingEventParams { CoveringDate = animalCareerInit.CoveringDate, FarrowingDate = animalCareerInit.FarrowingDate, WeaningDate = animalCareerInit.WeaningDate, Id = eventId, Kind = kind, Nature = nature }, batchSchedule);
            }
            return br;
        }
        #endregion Commands

        #region DefaultValues

        /// <summary>
        /// Soumettre la demande de sauvegarde des valeurs par défaut
        /// </summary>
        /// <param name="productionUnitId">Unité de production</param>
        /// <param name="userId">Utilisateur</param>
        /// <param name="defaultValue">Les valeurs par défaut à sauvegarder</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult SaveDefaultValues(Guid productionUnitId, Guid userId, DefaultValueAnimalCareerInit defaultValue)
        {
            // defaultValue is read for every key below, so a null value is refused up front.
            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }
            // Values are stored as strings under the property names that LoadDefaultValues reads
            // back, so renaming a key here means renaming it there as well.
            Dictionary<string, string> defaultValues = new Dictionary<string, string>();

            // Optional values are left out when unset, so loading leaves them unset too. The flags
            // and the input mode are always written.
            if (defaultValue.BreedId != null)
            {
                defaultValues.Add("BreedId", defaultValue.BreedId.Value.ToString());
            }

            if (defaultValue.CoveringTypeId != null)
            {
                defaultValues.Add("CoveringTypeId", defaultValue.CoveringTypeId.Value.ToString());
            }

            if (defaultValue.LivebornNumber != null)
            {
                // Numbers and flags are written with the invariant culture so they read back the
                // same whatever the server culture. The input mode is stored as its numeric value
                // rather than its name.
                defaultValues.Add("LivebornNumber", defaultValue.LivebornNumber.Value.ToString(CultureInfo.InvariantCulture));
            }

            defaultValues.Add("IsInputFarrowingDate", defaultValue.IsInputFarrowingDate.ToString(CultureInfo.InvariantCulture));
            defaultValues.Add("IsInputStillbornNumber", defaultValue.IsInputStillbornNumber.ToString(CultureInfo.InvariantCulture));
            defaultValues.Add("IsInputWeaningDate", defaultValue.IsInputWeaningDate.ToString(CultureInfo.InvariantCulture));
            defaultValues.Add("AdoptedRemovedDeadInputMode", defaultValue.AdoptedRemovedDeadInputMode.GetNumericValue().ToString(CultureInfo.InvariantCulture));
            if (!defaultValue.AdditionalNoCountryCode.IsNullOrEmpty())
            {
                defaultValues.Add("AdditionalNoCountryCode", defaultValue.AdditionalNoCountryCode);
            }
            defaultValues.Add("IsRegisterNoInAdditionalNo", defaultValue.IsRegisterNoInAdditionalNo.ToString(CultureInfo.InvariantCulture));
                      
            // Saved for the user and production unit under the AnimalCareerInit form, the same
            // scope that LoadDefaultValues reads.
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, new Guid?(userId), null, null, productionUnitId, DefaultValueConceptKind.None, DefaultValueForm.AnimalCareerInit.GetDataValue(), defaultValues);
        }

        /// <summary>
        /// Charger les valeurs par défaut
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'exploitation demandée</param>
        /// <param name="productionUnitId">Unité de production</param>
        /// <param name="userId">Utilisateur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult<DefaultValueAnimalCareerInit> LoadDefaultValues(int specificationId, Guid farmId, Guid productionUnitId, Guid userId)
        {
            BusinessResult<DefaultValueAnimalCareerInit> br = new BusinessResult<DefaultValueAnimalCareerInit>();

            // Reads the dictionary written by SaveDefaultValues. A missing key leaves that
            // property at the value a new DefaultValueAnimalCareerInit has.
            BusinessResult<Dictionary<string, string>> brDV = DefaultValueDal.Load(ServiceContext.Current.DomainId, new Guid?(userId), null, null, productionUnitId, DefaultValueConceptKind.None, DefaultValueForm.AnimalCareerInit.GetDataValue());
            br.Merge(brDV);
            if (br.IsSuccess)
            {
                DefaultValueAnimalCareerInit dv = new DefaultValueAnimalCareerInit();
                if (brDV.Value.ContainsKey("BreedId"))
                {
                    // Guid and bool values are parsed strictly and throw on malformed text,
                    // whereas LivebornNumber and the input mode use TryParse and are skipped when
                    // the text cannot be parsed.
                    dv.BreedId = new Guid(brDV.Value["BreedId"]);
                }
                if (brDV.Value.ContainsKey("CoveringTypeId"))
                {
                    dv.CoveringTypeId = new Guid(brDV.Value["CoveringTypeId"]);
                }
                if (brDV.Value.ContainsKey("LivebornNumber"))
                {
                    int livebornNumber = 0;
                    if (int.TryParse(brDV.Value["LivebornNumber"], out livebornNumber))
                    {
                        dv.LivebornNumber = livebornNumber;
                    }
                }
                if (brDV.Value.ContainsKey("IsInputFarrowingDate"))
                {
                    dv.IsInputFarrowingDate = bool.Parse(brDV.Value["IsInputFarrowingDate"]);
                }
                if (brDV.Value.ContainsKey("IsInputStillbornNumber"))
                {
                    dv.IsInputStillbornNumber = bool.Parse(brDV.Value["IsInputStillbornNumber"]);
                }
                if (brDV.Value.ContainsKey("IsInputWeaningDate"))
                {
                    dv.IsInputWeaningDate = bool.Parse(brDV.Value["IsInputWeaningDate"]);
                }
                if (brDV.Value.ContainsKey("AdoptedRemovedDeadInputMode"))
                {
                    int removedDeadAdoptedInputMode = 0;
                    if (int.TryParse(brDV.Value["AdoptedRemovedDeadInputMode"], out removedDeadAdoptedInputMode))
                    {
                        // The stored number is turned back into the enum with GetValueOfEnum,
                        // mirroring GetNumericValue in SaveDefaultValues.
                        dv.AdoptedRemovedDeadInputMode = removedDeadAdoptedInputMode.GetValueOfEnum<AdoptedRemovedDeadInputMode>();
                    }
                }
                if (brDV.Value.ContainsKey("AdditionalNoCountryCode"))
                {
                    dv.AdditionalNoCountryCode = brDV.Value["AdditionalNoCountryCode"];
                }
                if (brDV.Value.ContainsKey("IsRegisterNoInAdditionalNo"))
                {
                    // When no flag was saved, IsRegisterNoInAdditionalNo is set to true only if
                    // the farm input preference has IdentificationKind Boucle; otherwise it keeps
                    // its default.
                    dv.IsRegisterNoInAdditionalNo = bool.Parse(brDV.Value["IsRegisterNoInAdditionalNo"]);
                }
                else
                {
                    PreferenceService preferenceService = new PreferenceService();
                    BusinessResult<PreferenceInputFarm> brPreferenceInputFarm = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);
                    // A failed preference load fails br, yet dv is still assigned to Value below
                    // with whatever was read so far.
                    br.Merge(brPreferenceInputFarm);
                    if (br.IsSuccess)
                    {
                        if (brPreferenceInputFarm.Value != null && brPreferenceInputFarm.Value.IdentificationKind == IdentificationKind.Boucle)
                        {
                            dv.IsRegisterNoInAdditionalNo = true;
                        }
                    }
                }
                br.Value = dv;
            }

            return br;
        }
        #endregion
    }
}
