/*
 * Builds the full sheet for one sow, and chooses which sow to show when a production unit is
 * opened. LoadSowSheet runs a fixed sequence of data-access loads and merges each into one
 * BusinessResult. Almost every step is skipped once that result stops being successful, so the
 * first failure halts further loading while the messages gathered so far are kept. Production-unit
 * identities must be filled before the sows-group, entry and output steps that attach data to
 * them. LoadOneSow looks for a sow in the new production unit, falls back to
 * LoadOneSowFromPortFolio when that unit has none, and then hands the id to LoadSow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Resources;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public partial class SowSheetService : ServiceBase, ISowSheetService
    {
        #region ISowSheetService Members

        public BusinessResult<SowSheet> LoadSow(Guid farmId, Guid sowId)
        {
            // The work is done by the static loader, which can also be called inside the assembly
            // without a service instance.
            return LoadSowSheet(farmId, sowId);
        }

        #endregion

        #region Private

        /// <summary>
        /// Callers must check result.IsSuccess, because on failure Value still holds a partly
        /// filled SowSheet rather than null.
        /// </summary>
        internal static BusinessResult<SowSheet> LoadSowSheet(Guid farmId, Guid sowId)
        {
            // The domain comes from the ambient service context, so this must run where
            // ServiceContext.Current is set, and every data-access call below is scoped to that
            // domain.
            int domainId = ServiceContext.Current.DomainId;
            // Value is created up front with Id set, so even a failed load returns a sheet object
            // that carries the requested sow id.
            var result = new BusinessResult<SowSheet>() { Value = new SowSheet() { Id = sowId } };

            BusinessResult<SowSheetFarmIdentity> resultFarmIdentity = SowSheetDal.LoadFarmIdentity(domainId, sowId);
            result.Merge(resultFarmIdentity);
            if (result.IsSuccess) {
                result.Value.FarmIdentity = resultFarmIdentity.Value;
            }

            //il faut les productionUnits avant les autres infos pour que le port folio soit bon
            if (result.IsSuccess) {
                BusinessResult<List<SowSheetProductionUnitIdentity>> resultProductionUnitIdentities = SowSheetDal.LoadProductionUnitIdentities(domainId, sowId);
                result.Merge(resultProductionUnitIdentities);
                if (result.IsSuccess) {
                    result.Value.ProductionUnitIdentities = resultProductionUnitIdentities.Value;
                }
            }

            if (result.IsSuccess) {
                // Needs ProductionUnitIdentities from the previous step, since the loop below
                // walks that list to attach the groups.
                BusinessResult<Dictionary<Guid, List<Guid>>> resultSowsGroupIds = SowsGroupDal.LoadSowsGroupsOfSows(domainId, sowId);
                result.Merge(resultSowsGroupIds);
                if (result.IsSuccess) {
                    foreach (var item in result.Value.ProductionUnitIdentities) {
                        // The map goes from production unit id to its sows-group ids; a unit
                        // missing from the map keeps whatever SowsGroupIds it already had.
                        if (resultSowsGroupIds.Value.ContainsKey(item.ProductionUnitId)) {
                            item.SowsGroupIds = resultSowsGroupIds.Value[item.ProductionUnitId];
                        }
                    }
                }
            }

            //chargement des infos d'événements de reproduction
            BusinessResult<List<SowSheetBreedingEvent>> resultBreedingEvents = SowSheetDal.LoadBreedingEvents(domainId, sowId);
            // One query returns every event kind for the sow. Entry and output events are handed
            // out to the production units below, and the sheet's own list keeps the rest.
            result.Merge(resultBreedingEvents);
            if (result.IsSuccess) {
                //on trie la liste des événements par leur date puis par leur type
                result.Value.BreedingEvents = resultBreedingEvents.Value.Where(item => item.Kind != BreedingEventKind.Entry && item.Kind != BreedingEventKind.Output).OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();

                foreach (var item in result.Value.ProductionUnitIdentities) {
                    // Only the first matching entry and the first matching output are attached to
                    // a unit; any further ones for the same unit stay off it.
                    item.Entry = resultBreedingEvents.Value.FirstOrDefault(item2 => item2.Kind == BreedingEventKind.Entry && GuidHelper.IsEqual(item2.ProductionUnitId, item.ProductionUnitId));
                    SowSheetBreedingEvent output = resultBreedingEvents.Value.FirstOrDefault(item2 => item2.Kind == BreedingEventKind.Output && GuidHelper.IsEqual(item2.ProductionUnitId, item.ProductionUnitId));
                    // With no output, both slots keep their current objects and only get the unit
                    // id, which relies on Output and TransferOutput already holding objects. With
                    // an output, its concrete type picks the slot it fills, and the other slot
                    // only gets the unit id. An output of neither type is not attached at all.
                    if (output == null) {
                        item.Output.ProductionUnitId = item.ProductionUnitId;
                        item.TransferOutput.ProductionUnitId = item.ProductionUnitId;
                    }
                    else if (output is SowSheetBreedingOutput) {
                        item.Output = output as SowSheetBreedingOutput;
                        item.TransferOutput.ProductionUnitId = item.ProductionUnitId;
                    }
                    else if (output is SowSheetBreedingTransferOutput) {
                        item.TransferOutput = output as SowSheetBreedingTransferOutput;
                        item.Output.ProductionUnitId = item.ProductionUnitId;
                    }
                }
            }

            if (result.IsSuccess) {
                //chargement des fiches d'entrées pour les entrées par report de stock
                List<SowSheetBreedingEvent> breedingEntries = result.Value.ProductionUnitIdentities.Where(item => item.Entry != null && item.Entry.Nature == BreedingEventNature.Breeding).Select(item => item.Entry).ToList();
                // An empty list skips the query entirely.
                if (!EnumerableHelper.IsNullOrEmpty(breedingEntries)) {
                    BusinessResult resultBreedingEntries = SowSheetDal.LoadBreedingEntries(domainId, breedingEntries);
                    result.Merge(resultBreedingEntries);
                }
            }

            if (result.IsSuccess) {
                //chargement des fiches d'entrées pour les entrées par transfert de stock
                List<SowSheetBreedingEvent> breedingTransferEntries = result.Value.ProductionUnitIdentities.Where(item => item.Entry != null && item.Entry.Nature == BreedingEventNature.BreedingTransfer).Select(item => item.Entry).ToList();
                if (!EnumerableHelper.IsNullOrEmpty(breedingTransferEntries)) {
                    BusinessResult resultBreedingTransferEntries = SowSheetDal.LoadBreedingTransferEntries(domainId, breedingTransferEntries);
                    result.Merge(resultBreedingTransferEntries);
                }
            }

            if (result.IsSuccess) {
                //chargement des infos en plus pour les saillies
                List<SowSheetBreedingEvent> breedingCoverings = result.Value.BreedingEvents.Where(item => item.Kind == BreedingEventKind.Covering).ToList();
                if (!EnumerableHelper.IsNullOrEmpty(breedingCoverings)) {
                    BusinessResult resultBreedingCoverings = SowSheetDal.LoadBreedingCoverings(domainId, breedingCoverings);
                    result.Merge(resultBreedingCoverings);
                }
            }

            if (result.IsSuccess) {
                //chargement des infos en plus pour les échographies
                List<SowSheetBreedingEvent> breedingUltrasonographies = result.Value.BreedingEvents.Where(item => item.Kind == BreedingEventKind.Ultrasonography).ToList();
                if (!EnumerableHelper.IsNullOrEmpty(breedingUltrasonographies)) {
                    BusinessResult resultBreedingUltrasonographies = SowSheetDal.LoadBreedingUltrasonographies(domainId, breedingUltrasonographies);
                    result.Merge(resultBreedingUltrasonographies);
                }
            }

            if (result.IsSuccess) {
                //chargement des infos en plus pour les mises-bas
                List<SowSheetBreedingEvent> breedingFarrowings = result.Value.BreedingEvents.Where(item => item.Kind == BreedingEventKind.Farrowing).ToList();
                if (!EnumerableHelper.IsNullOrEmpty(breedingFarrowings)) {
                    // Farrowings are the only detail load that also receives the sow id.
                    BusinessResult resultBreedingFarrowings = SowSheetDal.LoadBreedingFarrowings(domainId, sowId, breedingFarrowings);
                    result.Merge(resultBreedingFarrowings);
                }
            }

            if (result.IsSuccess) {
                //chargement des infos en plus pour les sevrages
                List<SowSheetBreedingEvent> breedingWeanings = result.Value.BreedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && (item.Nature == BreedingEventNature.FullWeaningByStage || item.Nature == BreedingEventNature.FullWeaning)).ToList();
                if (!EnumerableHelper.IsNullOrEmpty(breedingWeanings)) {
                    BusinessResult resultBreedingWeanings = SowSheetDal.LoadBreedingWeanings(domainId, breedingWeanings);
                    result.Merge(resultBreedingWeanings);
                }
            }

            if (result.IsSuccess) {
                //chargement des infos en plus pour les sevrages adoptif
                List<SowSheetBreedingEvent> breedingAdoptiveWeanings = result.Value.BreedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.OnlyWeaning).ToList();
                if (!EnumerableHelper.IsNullOrEmpty(breedingAdoptiveWeanings)) {
                    BusinessResult resultBreedingAdoptiveWeanings = SowSheetDal.LoadBreedingAdoptiveWeanings(domainId, breedingAdoptiveWeanings);
                    result.Merge(resultBreedingAdoptiveWeanings);
                }
            }

            if (result.IsSuccess) {
                //chargement des infos en plus pour les avortements
                List<SowSheetBreedingEvent> breedingAbortions = result.Value.BreedingEvents.Where(item => item.Kind == BreedingEventKind.Abortion).ToList();
                if (!EnumerableHelper.IsNullOrEmpty(breedingAbortions)) {
                    BusinessResult resultBreedingAbortions = SowSheetDal.LoadBreedingAbortions(domainId, breedingAbortions);
                    result.Merge(resultBreedingAbortions);
                }
            }

            if (result.IsSuccess) {
                //chargement des fiches de sorties reproductrices pour les sorties
                List<SowSheetBreedingEvent> breedingOutputs = result.Value.ProductionUnitIdentities.Where(item => item.Output != null && item.Output.EventDate.HasValue).Select(item => (SowSheetBreedingEvent)item.Output).ToList();
                if (!EnumerableHelper.IsNullOrEmpty(breedingOutputs)) {
                    BusinessResult resultBreedingOutputs = SowSheetDal.LoadBreedingOutputs(domainId, breedingOutputs);
                    result.Merge(resultBreedingOutputs);
                }
            }

            if (result.IsSuccess) {
                //chargement des fiches de sorties reproductrices pour les sorties de transfert
                List<SowSheetBreedingEvent> breedingTransferOutputs = result.Value.ProductionUnitIdentities.Where(item => item.TransferOutput != null && item.TransferOutput.EventDate.HasValue).Select(item => (SowSheetBreedingEvent)item.TransferOutput).ToList();
                if (!EnumerableHelper.IsNullOrEmpty(breedingTransferOutputs)) {
                    BusinessResult resultBreedingTransferOutputs = SowSheetDal.LoadBreedingTransferOutputs(domainId, breedingTransferOutputs);
                    result.Merge(resultBreedingTransferOutputs);
                }
            }
            
            if (result.IsSuccess) {
                //chargement des remarques
                Dictionary<Guid, SowSheetBreedingEvent> breedingEvents = resultBreedingEvents.Value.ToDictionary(item => item.Id);
                if (!EnumerableHelper.IsNullOrEmpty(breedingEvents)) {
                    BusinessResult<Dictionary<Guid, RemarkValues>> resultRemarkValues = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.SowSheet, RemarkSubConceptKind.None, breedingEvents.Keys.ToList());
                    result.Merge(resultRemarkValues);
                    if (result.IsSuccess) {
                        // Each returned key is looked up directly in the dictionary, so the remark
                        // query must return only ids that were requested, or the indexing throws
                        // KeyNotFoundException.
                        foreach (Guid remarkId in resultRemarkValues.Value.Keys) {
                            breedingEvents[remarkId].RemarkValues = resultRemarkValues.Value[remarkId];
                            // The sub-concept follows the event kind; for example, an Abortion
                            // event gets RemarkSubConceptKind.Abortion. A kind not listed keeps
                            // the SubConceptKind that came back from the remark query.
                            switch (breedingEvents[remarkId].Kind) {
                                case BreedingEventKind.Entry:
                                    breedingEvents[remarkId].RemarkValues.SubConceptKind = RemarkSubConceptKind.Entry;
                                    break;
                                case BreedingEventKind.Ultrasonography:
                                    breedingEvents[remarkId].RemarkValues.SubConceptKind = RemarkSubConceptKind.Ultrason;
                                    break;
                                case BreedingEventKind.Abortion:
                                    breedingEvents[remarkId].RemarkValues.SubConceptKind = RemarkSubConceptKind.Abortion;
                                    break;
                                case BreedingEventKind.Farrowing:
                                    breedingEvents[remarkId].RemarkValues.SubConceptKind = RemarkSubConceptKind.Farrowing;
                                    break;
                                case BreedingEventKind.Weaning:
                                    breedingEvents[remarkId].RemarkValues.SubConceptKind = RemarkSubConceptKind.Weanings;
                                    break;
                                case BreedingEventKind.Covering:
                                    breedingEvents[remarkId].RemarkValues.SubConceptKind = RemarkSubConceptKind.Covering;
                                    break;
                                case BreedingEventKind.Output:
                                    breedingEvents[remarkId].RemarkValues.SubConceptKind = RemarkSubConceptKind.SowSheetOutput;
                                    break;
                            }
                        }
                    }
                }
            }

            if (result.IsSuccess) {
                //chargement des soins aux reproducteurs 
                BusinessResult<List<SowSheetBreederHealthTreatment>> resultBreederHealthTreatment = SowSheetDal.LoadBreederHealthTreatments(domainId, sowId);
                result.Merge(resultBreederHealthTreatment);
                if (result.IsSuccess) {
                    result.Value.BreederHealthTreatments = resultBreederHealthTreatment.Value;
                }
            }

            if (result.IsSuccess) {
                //chargement des soins aux porcelets
                BusinessResult<List<SowSheetPigletHealthTreatment>> resultPigletHealthTreatment = SowSheetDal.LoadPigletHealthTreatments(domainId, sowId);
                result.Merge(resultPigletHealthTreatment);
                if (result.IsSuccess) {
                    result.Value.PigletHealthTreatments = resultPigletHealthTreatment.Value;
                }
            }

            // Tattooing is checked only when at least one unit has an entry of type
            // SowSheetBreedingEntry whose source is Farming or TransferWithParturition; otherwise
            // both tattooing flags are left untouched.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value.ProductionUnitIdentities)) {
                //on vérifie qu'il y a au moins une entrée par élevage ou par transfert avec mise-bas
                if (result.Value.ProductionUnitIdentities.Any(item => item.Entry != null && item.Entry is SowSheetBreedingEntry && ((item.Entry as SowSheetBreedingEntry).Source == BreedingEntrySource.Farming || (item.Entry as SowSheetBreedingEntry).Source == BreedingEntrySource.TransferWithParturition))) {
                    //ok, on charge les informations de tatouages de l'élevage
                    BusinessResult<Dictionary<Guid, List<Tattooing>>> resultTattooingNos = TattooingDal.LoadTattooingNosByFarms(domainId, new List<string>() { result.Value.FarmIdentity.AdditionalNo });
                    result.Merge(resultTattooingNos);
                    // An empty map leaves both flags as they were, even for Belgian licences.
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultTattooingNos.Value)) {
                        // For example, {farmId: [t1]} sets the flag, while {farmId: [t1, t2]} or
                        // {farmId: [t1], otherFarm: [t2]} does not. The flag is only ever set to
                        // true here and never reset.
                        if (resultTattooingNos.Value.Count == 1 && resultTattooingNos.Value.ContainsKey(farmId) && resultTattooingNos.Value[farmId].Count == 1) {
                            result.Value.FarmIdentity.OnlyOneTattooedAndInFarm = true;
                        }
                        //pour les licences belges, on défini forcement ExistTattooing à true
                        if (POCountryHelper.GetCountryCode(ServiceContext.Current.InstalledLicence.Country) == CountryCode.Belgium) {
                            result.Value.FarmIdentity.ExistTattooing = true;
                        }
                        else {
                            result.Value.FarmIdentity.ExistTattooing = resultTattooingNos.Value.ContainsKey(farmId);
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        public BusinessResult<SowSheet> LoadOneSow(Guid farmId, List<Guid> portFolioProductionUnitIds, Guid? currentProductionUnitId, Guid newProductionUnitId, bool noMessage)
        {
            // The warning is kept apart because the LoadSow call below replaces result as a whole.
            // Merging resultOut at the end keeps the warning on the returned sheet.
            var resultOut = new BusinessResult();
            var result = new BusinessResult<SowSheet>();

            BusinessResult<Guid?> resultSowId = SowSheetDal.LoadOneSowIdFromProductionUnit(ServiceContext.Current.DomainId, newProductionUnitId);
            result.Merge(resultSowId);

            // Only a successful lookup that found no sow triggers the fallback. A failed lookup
            // leaves its error in result, and no sow is loaded.
            if (resultSowId.IsSuccess && GuidHelper.IsNullOrEmpty(resultSowId.Value)) {
                if (!noMessage) {
                    resultOut.AddWarning(
                        BusinessErrorKindsCore.SowSheet.SowUnknown,
                        "Core.Breeding.SowSheets.Errors.FarmIdWithoutSow");
                }

                // The fallback result replaces resultSowId, so the check below uses the
                // portfolio's answer.
                resultSowId = LoadOneSowFromPortFolio(portFolioProductionUnitIds, currentProductionUnitId);
                result.Merge(resultSowId);
            }

            // If neither the new unit nor the portfolio yields a sow, result has no Value and
            // carries only the merged messages. When a sow is found, replacing result drops the
            // messages merged from the id lookups; only resultOut is merged back.
            if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(resultSowId.Value)) {
                result = LoadSow(farmId, resultSowId.Value.Value);
            }
            result.Merge(resultOut);

            return result;
        }

        /// <summary>
        /// Returns the sow of the current production unit if it has one; otherwise it returns the
        /// first portfolio unit, in list order, that has a sow. Value stays null when none does.
        /// For example, with portfolio [A, B, C] and current B without a sow: B is queried first,
        /// then A (no sow), B is skipped, and C returns its id.
        /// </summary>
        public BusinessResult<Guid?> LoadOneSowFromPortFolio(List<Guid> portFolioProductionUnitIds, Guid? currentProductionUnitId)
        {
            // A null list throws, while an empty list just yields a result with no value.
            if (portFolioProductionUnitIds == null) {
                throw new ArgumentNullException("portFolioProductionUnitIds");
            }

            BusinessResult<Guid?> result = new BusinessResult<Guid?>();
            BusinessResult<Guid?> resultSowId = new BusinessResult<Guid?>();

            // Without a current unit, resultSowId stays a fresh result with no value, so the
            // portfolio branch is taken.
            if (currentProductionUnitId.HasValue) {
                // This lookup is not merged into result, so a failure here only moves the search
                // on to the portfolio.
                resultSowId = SowSheetDal.LoadOneSowIdFromProductionUnit(ServiceContext.Current.DomainId, currentProductionUnitId.Value);
            }

            if (resultSowId.IsSuccess && !GuidHelper.IsNullOrEmpty(resultSowId.Value)) {
                result.Value = resultSowId.Value;
            }
            else if (!EnumerableHelper.IsNullOrEmpty(portFolioProductionUnitIds)) {
                foreach (Guid portFolioProductionUnitId in portFolioProductionUnitIds) {
                    // The current unit is skipped because it was already queried above.
                    if (!currentProductionUnitId.HasValue || !GuidHelper.IsEqual(portFolioProductionUnitId, currentProductionUnitId)) {
                        resultSowId = SowSheetDal.LoadOneSowIdFromProductionUnit(ServiceContext.Current.DomainId, portFolioProductionUnitId);
                        result.Merge(resultSowId);

                        // A failed lookup ends the search with its error merged, and the first id
                        // found also ends it.
                        if (!result.IsSuccess) {
                            break;
                        }
                        else if (!GuidHelper.IsNullOrEmpty(resultSowId.Value)) {
                            result.Value = resultSowId.Value;
                            break;
                        }
                    }
                }
            }

            return result;
        }
    }
}
