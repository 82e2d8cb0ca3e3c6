/*
 * Builds the farrowing-barn sow-card report in two stages and returns the outcome in one response.
 * First it copies the request's context into instance fields. It then loads preferences, reference
 * lists and remarks into further fields, plus health lists when a licence module is present; each
 * load is gated on the running BusinessResult still being successful. Next it attaches this
 * class's handlers to a data-source request behavior and asks the reporting layer for a document
 * package. That package is returned as a stream together with the context read back from the
 * request. A field whose load is skipped, fails or returns nothing keeps the value it already
 * held.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.ServiceModel;
using System.Diagnostics.CodeAnalysis;
#endregion

namespace Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool
{
    public partial class ReportSowCardDataPoolServiceStreaming : ServiceBase, IReportSowCardDataPoolServiceStreaming
    {
        /// <summary>
        /// After the null check, failures in the report stage are turned into errors on response.Br
        /// instead of being thrown. Exceptions raised while loading are outside the try block and
        /// propagate to the caller. One example is reading FarmId.Value when FarmId has no value.
        /// Callers must check response.Br before using Stream or Context.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trop de types d'exceptions à gérer et liste exhaustive difficile à construire")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "On ne fait pas de Dispose() sur response, géré par les outils.")]
        public ReportSowCardDataPoolResponseData LoadFarrowingBarnSowCardsPaginated(ReportSowCardDataPoolRequestData requestData)
        {
            // Paramètre requestData non géré par le framework, contrôle explicite
            if (requestData == null)
            {
                throw new ArgumentNullException("requestData");
            }

            ReportSowCardDataPoolResponseData response = new ReportSowCardDataPoolResponseData();
            // Br starts empty and collects every merged result. Later steps test Br.IsSuccess, so
            // the first failing load stops every remaining gated load and the report request,
            // while the errors gathered so far stay in the response.
            response.Br = new BusinessResult();

            #region Chargement utile à la génération du rapport
            // The request values are stored in instance fields rather than locals, so other
            // members of this class can reach them, including the handlers registered in the
            // report stage. They are overwritten on every call.
            _poContext = requestData.POContext;
            _report = requestData.Report;
            _productionUnitId = requestData.ProductionUnitId;
            _context = requestData.Context;
            _specificationId = requestData.SpecificationId;
            _today = requestData.Today;

            //chargement des préférences
            PreferenceService prefServ = new PreferenceService();
            // Each preference load follows the same pattern. It runs only while Br is still
            // successful and merges its result so that errors reach the response. It assigns the
            // field only on success, so a failed load leaves the field unchanged.
            if (response.Br.IsSuccess)
            {
                // The farm-level input preference is keyed by specification and farm. The loads
                // that follow are keyed by production unit as well, or by specification alone.
                BusinessResult<PreferenceInputFarm> prefInputFarm = prefServ.LoadPreferenceInputFarm(_specificationId, _poContext.FarmId.Value);
                response.Br.Merge(prefInputFarm);
                if (prefInputFarm.IsSuccess)
                {
                    _preferenceInputFarm = prefInputFarm.Value;
                }
            }

            if (response.Br.IsSuccess)
            {
                BusinessResult<PreferenceInputProductionUnit> prefInputProductionUnit = prefServ.LoadPreferenceInputProductionUnit(_specificationId, _poContext.FarmId.Value, _productionUnitId);
                response.Br.Merge(prefInputProductionUnit);
                if (prefInputProductionUnit.IsSuccess)
                {
                    _preferenceInputProductionUnit = prefInputProductionUnit.Value;
                }
            }

            if (response.Br.IsSuccess)
            {
                BusinessResult<PreferenceBatchesManagement> prefBatchesManagement = prefServ.LoadPreferenceBatchesManagement(_specificationId, _productionUnitId);
                response.Br.Merge(prefBatchesManagement);
                if (prefBatchesManagement.IsSuccess)
                {
                    _preferenceBatchesManagement = prefBatchesManagement.Value;
                }
            }

            if (response.Br.IsSuccess)
            {
                BusinessResult<PreferenceAverageValue> prefAverageValue = prefServ.LoadPreferenceAverageValue(_specificationId, _productionUnitId);
                response.Br.Merge(prefAverageValue);
                if (prefAverageValue.IsSuccess)
                {
                    _preferenceAverageValue = prefAverageValue.Value;
                }
            }

            if (response.Br.IsSuccess)
            {
                // Breeding limits are keyed only by specification, unlike the production-unit
                // preferences loaded around them.
                BusinessResult<PreferenceLimit> prefBreedingLimit= prefServ.LoadPreferenceBreedingLimit(_specificationId);
                response.Br.Merge(prefBreedingLimit);
                if (prefBreedingLimit.IsSuccess)
                {
                    _preferenceLimit = prefBreedingLimit.Value;
                }
            }

            if (response.Br.IsSuccess)
            {
                BusinessResult<PreferenceTargetAlert> prefBreedingTargetAlert = prefServ.LoadPreferenceBreedingTargetAlert(_specificationId, _productionUnitId);
                response.Br.Merge(prefBreedingTargetAlert);
                if (prefBreedingTargetAlert.IsSuccess)
                {
                    _preferenceTargetAlert = prefBreedingTargetAlert.Value;
                }
            }

            if (response.Br.IsSuccess)
            {
                BusinessResult<Lanlavik.Porc.Core.Health.Preferences.PreferenceHealthProductionUnit> prefHealthProductionUnit = prefServ.LoadPreferenceHealthProductionUnit(_specificationId, _productionUnitId);
                response.Br.Merge(prefHealthProductionUnit);
                if (prefHealthProductionUnit.IsSuccess)
                {
                    _preferenceHealthProductionUnit = prefHealthProductionUnit.Value;
                }
            }

            //Chargement des listes associés au rapport
            BusinessResult<List<CoveringType>> coveringTypeResult = CoveringTypeDal.LoadCoveringTypes(ServiceContext.Current.DomainId, _poContext.FarmId.Value, CoveringTypePart.Default);
            // Loading the covering types has no IsSuccess guard, so it runs and merges its result
            // even after a preference load has failed. The field is assigned only when the list
            // has entries.
            response.Br.Merge(coveringTypeResult);
            if (coveringTypeResult.IsSuccess && !coveringTypeResult.Value.IsNullOrEmpty())
            {
                _coveringTypeList = coveringTypeResult.Value;
            }

            // Breeds are loaded only when the production unit's input preference enables breed
            // input. A null preference skips this step entirely.
            if (response.Br.IsSuccess && _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputBreed)
            {
                BreedService breedService = new BreedService();
                BusinessResult<List<Breed>> breedResult = breedService.LoadBreeds(_poContext.FarmId.Value, BreedPart.Default);
                response.Br.Merge(breedResult);
                if (breedResult.IsSuccess && !breedResult.Value.IsNullOrEmpty())
                {
                    _breedList = breedResult.Value;
                }
            }

            // The batch schedule is fetched with the DailySlot part, and only when batches
            // management is active. The NoManagement mode or a null preference skips it.
            if (response.Br.IsSuccess && _preferenceBatchesManagement != null && _preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NoManagement)
            {
                BatchService batchService = new BatchService();
                BusinessResult<BatchSchedule> batchScheduleResult = batchService.LoadBatchSchedule(_specificationId, _productionUnitId, BatchPart.DailySlot);
                response.Br.Merge(batchScheduleResult);
                if (batchScheduleResult.IsSuccess && batchScheduleResult.Value != null)
                {
                    _batchSchedule = batchScheduleResult.Value;
                }
            }

            if (response.Br.IsSuccess && _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputSowGroup)
            {
                BusinessResult<List<SowsGroup>> sowsGroupResult = SowsGroupDal.LoadSowsGroups(ServiceContext.Current.DomainId, _productionUnitId, null);
                response.Br.Merge(sowsGroupResult);
                // Unlike most of the other lists, sow groups are assigned on any successful load,
                // even when the returned list is empty.
                if (sowsGroupResult.IsSuccess)
                {
                    _sowGroupList = sowsGroupResult.Value;
                }
            }

            if (response.Br.IsSuccess)
            {
                BusinessResult<List<Remark>> remarksResult = RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, _poContext.FarmId.Value);
                response.Br.Merge(remarksResult);
                if (remarksResult.IsSuccess)
                {
                    // One remarks load feeds two fields. The first holds breeder remarks. The
                    // second holds breeding-event remarks of both childbirth-outcome kinds, which
                    // the preview step below splits further.
                    _breederRemarks = remarksResult.Value.Where(item => item.ConceptKind == RemarkConceptKind.Breeder).ToList();
                    _breedingEventRemarks = remarksResult.Value.Where(item => (item.ConceptKind == RemarkConceptKind.ChildbirthOutcome || item.ConceptKind == RemarkConceptKind.ChildbirthOutcomePigs)).ToList();
                }
            }

            if (response.Br.IsSuccess)
            {
                BusinessResult<List<RemarksCategory>> remarksCategoriesResult = RemarksCategoryDal.LoadRemarksCategories(ServiceContext.Current.DomainId, _poContext.FarmId.Value);
                response.Br.Merge(remarksCategoriesResult);
                if (remarksCategoriesResult.IsSuccess)
                {
                    // The categories are filtered to the same two childbirth-outcome kinds, so
                    // they line up with the breeding-event remarks they will be paired with.
                    _breedingEventRemarksCategories = remarksCategoriesResult.Value.Where(item => (item.ConceptKind == RemarkConceptKind.ChildbirthOutcome || item.ConceptKind == RemarkConceptKind.ChildbirthOutcomePigs)).ToList();
                }
            }
            // Previewed remarks are rebuilt only when there are event remarks and the categories
            // were loaded. Otherwise the three previewed lists and the line count keep their
            // previous values.
            if (response.Br.IsSuccess && !_breedingEventRemarks.IsNullOrEmpty() && _breedingEventRemarksCategories != null)
            {
                List<Remark> farrowingRemarks = _breedingEventRemarks.Where(r => r.ConceptKind == RemarkConceptKind.ChildbirthOutcome && r.SubConceptKind == RemarkSubConceptKind.Farrowing).ToList();
                List<RemarksCategory> farrowingCategories = _breedingEventRemarksCategories.Where(rc => rc.ConceptKind == RemarkConceptKind.ChildbirthOutcome && rc.SubConceptKind == RemarkSubConceptKind.Farrowing).ToList();
                // Farrowing previews pair ChildbirthOutcome remarks of the Farrowing sub-kind with
                // their matching categories, in the order RemarkRule returns them.
                this._farrowingPreviewedRemarks = RemarkRule.GetSortedPreviewedRemarkValues(farrowingRemarks, farrowingCategories);
                // At most four previewed values are kept per group. With seven values,
                // RemoveRange(4, 3) drops indexes 4 to 6 and keeps the first four in sorted order.
                if (_farrowingPreviewedRemarks.Count > 4)
                {
                    _farrowingPreviewedRemarks.RemoveRange(4, _farrowingPreviewedRemarks.Count - 4);
                }
                // Piglet previews use the ChildbirthOutcomePigs kind with the Default sub-kind,
                // not the Farrowing or Weaning sub-kinds used by the other two groups.
                List<Remark> piglets = _breedingEventRemarks.Where(r => r.ConceptKind == RemarkConceptKind.ChildbirthOutcomePigs && r.SubConceptKind == RemarkSubConceptKind.Default).ToList();
                List<RemarksCategory> pigletsCategories = _breedingEventRemarksCategories.Where(rc => rc.ConceptKind == RemarkConceptKind.ChildbirthOutcomePigs && rc.SubConceptKind == RemarkSubConceptKind.Default).ToList();
                this._pigletsPreviewedRemarks = RemarkRule.GetSortedPreviewedRemarkValues(piglets, pigletsCategories);
                if (_pigletsPreviewedRemarks.Count > 4)
                {
                    _pigletsPreviewedRemarks.RemoveRange(4, _pigletsPreviewedRemarks.Count - 4);
                }
                // Weaning previews use the ChildbirthOutcome kind with the Weaning sub-kind, and
                // are capped at four the same way.
                List<Remark> weaning = _breedingEventRemarks.Where(r => r.ConceptKind == RemarkConceptKind.ChildbirthOutcome && r.SubConceptKind == RemarkSubConceptKind.Weaning).ToList();
                List<RemarksCategory> weaningCategories = _breedingEventRemarksCategories.Where(rc => rc.ConceptKind == RemarkConceptKind.ChildbirthOutcome && rc.SubConceptKind == RemarkSubConceptKind.Weaning).ToList();
                this._weaningPreviewedRemarks = RemarkRule.GetSortedPreviewedRemarkValues(weaning, weaningCategories);
                if (_weaningPreviewedRemarks.Count > 4)
                {
                    _weaningPreviewedRemarks.RemoveRange(4, _weaningPreviewedRemarks.Count - 4);
                }
                // The line count is the largest group size, with 4 as a floor. For counts 2, 0 and
                // 3 it gives 4. Because each list was just capped at four, it comes out as 4
                // whenever this block runs.
                _previewedRemarksLineNumber = new int[] { _farrowingPreviewedRemarks.Count, _pigletsPreviewedRemarks.Count, _weaningPreviewedRemarks.Count, 4 }.Max();
            }

            if (response.Br.IsSuccess)
            {
                BusinessResult<List<PigletMortality>> pigletMortalitiesResult = PigletMortalityDal.LoadPigletMortalities(ServiceContext.Current.DomainId, _poContext.FarmId.Value, PigletMortalityPart.Default);
                response.Br.Merge(pigletMortalitiesResult);
                // Piglet mortalities are loaded for the whole farm. The field is set only when at
                // least one entry comes back.
                if (pigletMortalitiesResult.IsSuccess && !pigletMortalitiesResult.Value.IsNullOrEmpty())
                {
                    _pigletMortalities = pigletMortalitiesResult.Value;
                }
            }

            // Thirds are loaded only when event-operator input is enabled for the production unit.
            if (response.Br.IsSuccess && _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputEventOperator)
            {
                BusinessResult<List<Third>> thirdsResult = ThirdDAL.LoadThirds(ServiceContext.Current.DomainId, _poContext.FarmId.Value, ThirdPart.Default);
                response.Br.Merge(thirdsResult);
                if (thirdsResult.IsSuccess && !thirdsResult.Value.IsNullOrEmpty())
                {
                    _thirdList = thirdsResult.Value;
                }
            }

            if (response.Br.IsSuccess)
            {
                // Only male breeders are requested, so _boarList holds the farm's boars. It is set
                // only when the list is non-empty.
                BusinessResult<List<Breeder>> boarListResult = BreederDAL.LoadBreeders(ServiceContext.Current.DomainId, _poContext.FarmId.Value, Sex.Male);
                response.Br.Merge(boarListResult);
                if (boarListResult.IsSuccess && !boarListResult.Value.IsNullOrEmpty())
                {
                    _boarList = boarListResult.Value;
                }
            }

            // Localizations are loaded through the service only when localization input is enabled
            // for the production unit.
            if (response.Br.IsSuccess && _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputLocalization)
            {
                LocalizationService localizationService = new LocalizationService();
                BusinessResult<List<Localization>> localizationsResult = localizationService.LoadLocalizations(_poContext.FarmId.Value, LocalizationPart.Default);
                response.Br.Merge(localizationsResult);
                if (localizationsResult.IsSuccess && !localizationsResult.Value.IsNullOrEmpty())
                {
                    _localizationList = localizationsResult.Value;
                }
            }

            // The five health lists are loaded only when the installed licence includes the
            // ReproductionSanitaire module. Without it, nothing is merged for them and each field
            // keeps its previous value.
            if (LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.ReproductionSanitaire))
            {
                if (response.Br.IsSuccess)
                {
                    VeterinaryProductService veterinaryProductService = new VeterinaryProductService();
                    BusinessResult<List<VeterinaryProduct>> veterinaryProductsResult = veterinaryProductService.LoadVeterinaryProducts(_poContext.FarmId.Value);
                    response.Br.Merge(veterinaryProductsResult);
                    if (veterinaryProductsResult.IsSuccess && !veterinaryProductsResult.Value.IsNullOrEmpty())
                    {
                        _veterinaryProducts = veterinaryProductsResult.Value;
                    }
                }

                if (response.Br.IsSuccess)
                {
                    HealthReasonService healthReasonService = new HealthReasonService();
                    BusinessResult<List<HealthReason>> healthReasonsResult = healthReasonService.LoadHealthReasons(_poContext.FarmId.Value);
                    response.Br.Merge(healthReasonsResult);
                    if (healthReasonsResult.IsSuccess && !healthReasonsResult.Value.IsNullOrEmpty())
                    {
                        _healthReasons = healthReasonsResult.Value;
                    }
                }

                if (response.Br.IsSuccess)
                {
                    HealthResourceService resourceService = new HealthResourceService();
                    // Administration routes and therapeutic classes take no farm or specification
                    // key. Health units and unit factors are loaded per specification.
                    BusinessResult<List<AdministrationRoute>> administrationRoutesResult = resourceService.LoadAdministrationRoutes();
                    response.Br.Merge(administrationRoutesResult);
                    if (administrationRoutesResult.IsSuccess && !administrationRoutesResult.Value.IsNullOrEmpty())
                    {
                        _administrationRoutes = administrationRoutesResult.Value;
                    }
                }

                if (response.Br.IsSuccess)
                {
                    HealthResourceService resourceService = new HealthResourceService();
                    BusinessResult<List<HealthUnit>> healthUnitsResult = resourceService.LoadHealthUnits(_specificationId);
                    response.Br.Merge(healthUnitsResult);
                    if (healthUnitsResult.IsSuccess && !healthUnitsResult.Value.IsNullOrEmpty())
                    {
                        _healthUnits = healthUnitsResult.Value;
                    }
                }

                if (response.Br.IsSuccess)
                {
                    HealthResourceService resourceService = new HealthResourceService();
                    BusinessResult<List<UnitFactor>> unitFactorsResult = resourceService.LoadUnitFactors(_specificationId);
                    response.Br.Merge(unitFactorsResult);
                    if (unitFactorsResult.IsSuccess && !unitFactorsResult.Value.IsNullOrEmpty())
                    {
                        _unitFactors = unitFactorsResult.Value;
                    }
                }

                if (response.Br.IsSuccess)
                {
                    HealthResourceService resourceService = new HealthResourceService();
                    BusinessResult<List<TherapeuticClass>> therapeuticClassesResult = resourceService.LoadTherapeuticClasses();
                    response.Br.Merge(therapeuticClassesResult);
                    if (therapeuticClassesResult.IsSuccess && !therapeuticClassesResult.Value.IsNullOrEmpty())
                    {
                        _therapeuticClasses = therapeuticClassesResult.Value;
                    }
                }
            }
            #endregion

            #region Chargement des données de fabrication du rapport
            // The report stage runs only if every gated load succeeded. Any exception inside it
            // becomes a ReportGenerationError that carries the exception message, so the method
            // still returns normally.
            if (response.Br.IsSuccess)
            {
                try
                {
                    DocumentRequest documentRequest = new DocumentRequest();
                    DataSourceRequestBehavior requestBehavior = new DataSourceRequestBehavior();
                    // The handlers must be attached before RequestData is called, because the
                    // request behavior can only raise its events to handlers already subscribed.
                    requestBehavior.NeedReport += requestBehavior_NeedReport;
                    requestBehavior.NeedUniqueFieldsData += requestBehavior_NeedUniqueFieldsData;
                    requestBehavior.NeedIterationData += requestBehavior_NeedIterationData;
                    requestBehavior.NeedGraphicStyle += requestBehavior_NeedGraphicStyle;
                    requestBehavior.NeedGraphicStyleForOccurrenceFieldData += requestBehavior_NeedGraphicStyleForOccurrenceFieldData;

                    documentRequest.DataTimeout += documentRequest_DataTimeout;
                    documentRequest.RequestBehaviors.Add(requestBehavior);
                    // A context is passed on only when it is sorted. Otherwise the request starts
                    // with a null context.
                    documentRequest.Context = _context.IsSorted ? _context : null;

                    // TimeSpan(0, 0, 0, 1) is 0 days, 0 hours, 0 minutes and 1 second, so the
                    // data-breaking timeout is one second.
                    BusinessResult<DocumentPackage> drResult = documentRequest.RequestData(
                                                                                            new DataBreakingParameters
                                                                                            {
                                                                                                TimeOut = new TimeSpan(0, 0, 0, 1)
                                                                                            });
                    response.Br.Merge(drResult);
                    // The stream is set only for a successful, non-null package. On failure,
                    // Stream stays unset while the errors are already merged into Br.
                    if (drResult != null && drResult.IsSuccess && drResult.Value != null)
                    {
                        response.Stream = drResult.Value.ToStream();
                    }
                    // The context is read back after the request. The as cast yields null when
                    // that context is null or of another type, so callers must allow for a null
                    // Context.
                    response.Context = documentRequest.Context as ReportSowCardDataPoolContext;
                }
                catch (Exception e)
                {
                    // The error uses the shared ReportGenerationError kind and message key. The
                    // exception text is its argument, and the stack trace is not kept.
                    response.Br.AddError(BusinessErrorKindsCore.ReportGenerationError, "Core.Common.Reports.Messages.ReportGenerationError", e.Message);
                }
            }
            #endregion

            // The response is returned on every path that does not throw. Only Br tells the caller
            // whether Stream and Context are usable.
            return response;
        }
    }
}
