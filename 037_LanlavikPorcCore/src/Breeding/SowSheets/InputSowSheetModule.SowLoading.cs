/*
 * Loads a sow's sheet into the input module, and falls back to a sow from the user's portfolio of
 * production units when the requested one cannot be shown in the current unit. The Guid-based
 * LoadSow asks the sow sheet service for the sow. On refusal it hands over to LoadOneSow, which
 * gathers the portfolio's unit ids, asks the service for a default sow, and raises Close when none
 * comes back. Both routes end in the SowSheet overload. It completes remark values against
 * previewed values, converts the sheet to the UI model, makes it the manager's current item, and
 * restores or derives the displayed parity. The filter module's row is built from CurrentItem by
 * CalculateFilteredSow, so it can only run once the new sheet is current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.SowSheets.Filters;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public partial class InputSowSheetModule :
        POInputItemModule<UISowSheet, UISowSheetView, SowSheetModuleManager>
    {

        /// <summary>
        /// Runs before the current tab item changes. The change is cancelled whenever the manager's
        /// default save for the view returns false, so the tab stays put until that save reports
        /// success.
        /// </summary>
        static void CurrentTabItemProperty_Changing(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Windows.Data.ItemOfEntity<UISowSheet>, InputSowSheetModule, int> e)
        {
            e.CancelValue = !e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
        }

        /// <summary>
        /// Chargement d'une fiche truie en fonction de son identifiant
        /// </summary>
        /// <param name="sowId"> id de la truie </param>
        private void LoadSow(Guid? sowId)
        {
            // Plain load: the filter row is not reset, and messages are not suppressed if the load
            // falls back to a default sow.
            LoadSow(sowId, false, false);
        }

        /// <summary>
        /// Shows the requested sow only when three things hold: the service reports no SowUnknown
        /// violation, it returns a sheet, and that sheet has an identity in the current production
        /// unit. Every other case, including a null or empty id, loads a default sow of the current
        /// unit through LoadOneSow, and noMessage is passed on to the service there.
        /// </summary>
        private void LoadSow(Guid? sowId, bool isFilteredSowToRefresh, bool noMessage)
        {
            if (!GuidHelper.IsNullOrEmpty(sowId))
            {
                BusinessResult<SowSheet> serviceOut = ServiceModel.ServiceProviderHelper<ISowSheetService>.Instance.LoadSow(
                    CurrentNavigationContext.FarmId.Value, sowId.Value);

                // Si la truie à charger est une truie sortie ou transférée
                // on charger alors le 1er UP présent dans le portefeuille
                // et on affiche un message d'erreur à l'utilisateur
                if (serviceOut.AllViolations(BusinessErrorKindsCore.SowSheet.SowUnknown) == null
                    && serviceOut.Value != null
                    && serviceOut.Value.ProductionUnitIdentities.Exists(item => GuidHelper.IsEqual(item.ProductionUnitId, CurrentNavigationContext.ProductionUnitId.Value)))
                {
                    // Any other violations in the result are still reported before the sheet is
                    // displayed.
                    CheckBusinessResult(serviceOut);
                    LoadSow(serviceOut.Value);

                    // Only this flag replaces the filter's sow; LoadSow(SowSheet) on its own just
                    // updates the sow inside the filtered list.
                    if (isFilteredSowToRefresh)
                    {
                        SetFilteredSow();
                    }
                }
                else
                {
                    LoadOneSow(CurrentNavigationContext.ProductionUnitId.Value, noMessage);
                }
            }
            else
            {
                LoadOneSow(CurrentNavigationContext.ProductionUnitId.Value, noMessage);
            }
        }

        /// <summary>
        /// Raised by LoadOneSow when the service succeeds but finds no sow to show.
        /// </summary>
        public event EventHandler Close;

        private void LoadOneSow(Guid newProductionUnitId, bool noMessage)
        {
            LoadOneSow(null, newProductionUnitId, noMessage);
        }

        /// <summary>
        /// Chargement du premier identifiant d'une PU de tous les PU composant le portefeuille.
        /// </summary>
        /// <param name="currentProductionUnitId"> Identifiant de la Production Unit courante </param>
        /// <param name="newProductionUnitId"> Identifiant de la Prodution Unit par défaut</param>
        private void LoadOneSow(Guid? currentProductionUnitId, Guid newProductionUnitId, bool noMessage)
        {
            // Collects the errors of both service calls, so that the single CheckBusinessResult at
            // the end reports them together.
            BusinessResult businessResult = new BusinessResult();
            POContext currentContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            // The portfolio is the set of production units for the current user and profile taken
            // from the navigation context.
            BusinessResult<List<Company.ProductionUnit>> serviceOut = InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(currentContext, currentContext.UserId, currentContext.ProfileId);

            businessResult.Merge(serviceOut);

            if (businessResult.IsSuccess)
            {
                // The ids of every unit in the portfolio bound the service's choice of sow, along
                // with the current and default unit ids.
                List<Guid> productionUnitIdentities = serviceOut.Value.Select(item => item.Id).ToList();

                BusinessResult<SowSheet> serviceReturn =
                    ServiceModel.ServiceProviderHelper<ISowSheetService>.Instance.LoadOneSow(
                    CurrentNavigationContext.FarmId.Value,
                    productionUnitIdentities,
                    currentProductionUnitId,
                    newProductionUnitId,
                    noMessage);
                businessResult.Merge(serviceReturn);

                if (businessResult.IsSuccess && serviceReturn.Value != null)
                {
                    // The filter is cleared before the new sheet is loaded, then rebuilt by
                    // SetFilteredSow once the sheet is current.
                    FilterModule.ClearFilteredSow();

                    // When the returned sow has no identity in the current unit, navigation moves
                    // to the unit of its first identity. For example, a sow known only in units B
                    // and C while A is current moves navigation to B.
                    if (!serviceReturn.Value.ProductionUnitIdentities.Exists(item => GuidHelper.IsEqual(item.ProductionUnitId, CurrentNavigationContext.ProductionUnitId.Value)))
                    {
                        NavigationManager.ProductionUnitId = serviceReturn.Value.ProductionUnitIdentities[0].ProductionUnitId;
                    }
                    LoadSow(serviceReturn.Value);
                    SetFilteredSow();
                }
                else 
                    if(businessResult.IsSuccess)
                    {
                        if (Close != null)
                        {
                            Close(this, new EventArgs());
                        }
                        if (serviceReturn.AllViolations(BusinessErrorKindsCore.SowSheet.SowUnknown) == null)
                        {
                            businessResult.AddError(BusinessErrorKindsCore.SowSheet.SowUnknown, "Core.Breeding.SowSheets.Errors.FarmIdWithoutSow");
                        }
                    }
            }
            // Runs on every path, so a failure to load the portfolio reaches the user as well as
            // service errors.
            CheckBusinessResult(businessResult);
        }

        private void SetFilteredSow()
        {
            // Replaces the filter's selected sow with a row computed from the current sheet.
            FilteredSow ligneTruie = CalculateFilteredSow();
            FilterModule.SetFilteredSow(ligneTruie);
        }

        private void ChangeSowInFilteredSows()
        {
            // Updates this sow's row inside the filtered list rather than resetting the filter's
            // selection.
            FilteredSow ligneTruie = CalculateFilteredSow();
            FilterModule.ChangeSowInFilteredSows(ligneTruie);
        }

        private FilteredSow CalculateFilteredSow()
        {
            // The last event is chosen among events of the current unit, or events dated no later
            // than the current unit's entry date, sorted by parity, then date, then kind. Parity
            // dominates: a parity 3 event in January beats a parity 2 event in March.
            SowSheetBreedingEvent lastParityLastEventDto = CurrentItem.UpdatingEntity.BreedingEvents
                .Where(item =>
                    GuidHelper.IsEqual(item.ProductionUnitId, CurrentNavigationContext.ProductionUnitId.Value)
                    || DateHelper.IsLessThanOrEqualTo(item.EventDate, CurrentItem.CurrentPUIdentity.UpdatingEntity.Entry.EventDate.Value))
                .OrderBy(item => item.Parity).ThenBy(item => item.EventDate).ThenBy(item => item.Kind)
                .LastOrDefault();

            // True only for a covering recorded in the current unit; coverings from other units
            // are ignored.
            bool existCovering = CurrentItem.UpdatingEntity.BreedingEvents.Exists(item => { return GuidHelper.IsEqual(item.ProductionUnitId, CurrentNavigationContext.ProductionUnitId.Value) && item.Kind == BreedingEventKind.Covering; });

            // The output date prefers a dated output of the current unit identity, and otherwise
            // takes the transfer output date, which may itself be null. The output nature uses the
            // same priority but gives null when neither is dated. The batch id is BatchId when the
            // last event belongs to the current unit, else TransferBatchId.
            FilteredSow ligneTruie = new FilteredSow
                {
                    SowId = CurrentItem.Id,
                    AdditionalNo = CurrentItem.UpdatingEntity.FarmIdentity.AdditionalNo,
                    RegisterNo = CurrentItem.CurrentPUIdentity.UpdatingEntity.RegisterNo,
                    EarTagNo = CurrentItem.CurrentPUIdentity.UpdatingEntity.EarTagNo,
                    SpecificNo = CurrentItem.UpdatingEntity.FarmIdentity.SpecificNo,
                    EntryDate = CurrentItem.CurrentPUIdentity.UpdatingEntity.Entry.EventDate.Value,
                    EntryParity = CurrentItem.CurrentPUIdentity.UpdatingEntity.Entry.Parity.Value,
                    OutputDate = CurrentItem.CurrentPUIdentity.UpdatingEntity.Output != null && CurrentItem.CurrentPUIdentity.UpdatingEntity.Output.EventDate.HasValue 
                        ? CurrentItem.CurrentPUIdentity.UpdatingEntity.Output.EventDate.Value 
                        : CurrentItem.CurrentPUIdentity.UpdatingEntity.TransferOutput.EventDate,
                    ExistCovering = existCovering,
                    LastEventLastParityDate = lastParityLastEventDto != null ? lastParityLastEventDto.EventDate : null,
                    LastEventLastParityKind = lastParityLastEventDto != null ? lastParityLastEventDto.Kind : (BreedingEventKind?)null,
                    LastEventLastParityNature = lastParityLastEventDto != null ? lastParityLastEventDto.Nature : (BreedingEventNature?)null,
                    LastEventLastParityParity = lastParityLastEventDto != null ? lastParityLastEventDto.Parity : (int?)null,
                    LastEventLastParityBatchId = lastParityLastEventDto != null ? (GuidHelper.IsEqual(lastParityLastEventDto.ProductionUnitId, CurrentNavigationContext.ProductionUnitId.Value) ? lastParityLastEventDto.BatchId : lastParityLastEventDto.TransferBatchId) : null,
                    OutputNature = CurrentItem.CurrentPUIdentity.UpdatingEntity.Output != null && CurrentItem.CurrentPUIdentity.UpdatingEntity.Output.EventDate.HasValue
                        ? CurrentItem.CurrentPUIdentity.UpdatingEntity.Output.Nature
                        : (CurrentItem.CurrentPUIdentity.UpdatingEntity.TransferOutput.EventDate.HasValue
                            ? CurrentItem.CurrentPUIdentity.UpdatingEntity.TransferOutput.Nature
                            : (BreedingEventNature?)null),
                    LocalizationId = CurrentItem.CurrentPUIdentity.UpdatingEntity.LocalizationId,
                };
            return ligneTruie;
        }

        void LoadSow(SowSheet sowSheet)
        {
            // When the sheet being loaded is already the current one, its displayed parity is
            // kept, so reloading the same sow stays on the parity being viewed.
            int? currentParity = null;
            if (CurrentItem != null && GuidHelper.IsEqual(CurrentEntity.Id, sowSheet.Id))
            {
                currentParity = CurrentItem.CurrentParity;
            }

            if (sowSheet != null)
            {
                // Career remarks are completed with the stock previewed values. Each unit's entry
                // and output remarks are completed with the concept and sub-concept their own
                // remark values carry.
                BusinessResult<List<PreviewedRemarkValue>> remarkValuesStock = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.SowSheet, RemarkSubConceptKind.Stock);
                if (remarkValuesStock.IsSuccess)
                {
                    RemarkValuesView.CompleteRemarkValues(sowSheet.FarmIdentity.CareerRemarks, remarkValuesStock.Value);
                }

                foreach (SowSheetProductionUnitIdentity pu in sowSheet.ProductionUnitIdentities)
                {
                    BusinessResult<List<PreviewedRemarkValue>> remarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(pu.Entry.RemarkValues.ConceptKind, pu.Entry.RemarkValues.SubConceptKind);
                    if (remarkValues.IsSuccess)
                    {
                        RemarkValuesView.CompleteRemarkValues(pu.Entry.RemarkValues, remarkValues.Value);
                    }

                    remarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(pu.Output.RemarkValues.ConceptKind, pu.Output.RemarkValues.SubConceptKind);
                    if (remarkValues.IsSuccess)
                    {
                        RemarkValuesView.CompleteRemarkValues(pu.Output.RemarkValues, remarkValues.Value);
                    }
                }
            }

            if (sowSheet != null)
            {
                // Event remarks are completed on the converted UI sheet's events. Farrowings, UI
                // weanings and adoptive weanings also get their piglet remarks completed.
                UISowSheet uiSowSheet = ConvertToUISowSheet(sowSheet);

                if (!uiSowSheet.BreedingEvents.IsNullOrEmpty())
                {
                    foreach (SowSheetBreedingEvent sowSheetBreedingEvent in uiSowSheet.BreedingEvents)
                    {
                        BusinessResult<List<PreviewedRemarkValue>> remarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(sowSheetBreedingEvent.RemarkValues.ConceptKind, sowSheetBreedingEvent.RemarkValues.SubConceptKind);
                        if (remarkValues.IsSuccess)
                        {
                            RemarkValuesView.CompleteRemarkValues(sowSheetBreedingEvent.RemarkValues, remarkValues.Value);
                        }

                        if (sowSheetBreedingEvent is SowSheetBreedingFarrowing)
                        {
                            SowSheetBreedingFarrowing breedingFarrowingDTO = sowSheetBreedingEvent as SowSheetBreedingFarrowing;
                            remarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(breedingFarrowingDTO.PigletsRemarkValues.ConceptKind, breedingFarrowingDTO.PigletsRemarkValues.SubConceptKind);
                            if (remarkValues.IsSuccess)
                            {
                                RemarkValuesView.CompleteRemarkValues(breedingFarrowingDTO.PigletsRemarkValues, remarkValues.Value);
                            }
                        }
                        else if (sowSheetBreedingEvent is UISowSheetBreedingWeaning)
                        {
                            UISowSheetBreedingWeaning breedingWeaningDTO = sowSheetBreedingEvent as UISowSheetBreedingWeaning;
                            remarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(breedingWeaningDTO.PigletsRemarkValues.ConceptKind, breedingWeaningDTO.PigletsRemarkValues.SubConceptKind);
                            if (remarkValues.IsSuccess)
                            {
                                RemarkValuesView.CompleteRemarkValues(breedingWeaningDTO.PigletsRemarkValues, remarkValues.Value);
                            }
                        }
                        else if (sowSheetBreedingEvent is SowSheetBreedingAdoptiveWeaning)
                        {
                            SowSheetBreedingAdoptiveWeaning breedingWeaningDTO = sowSheetBreedingEvent as SowSheetBreedingAdoptiveWeaning;
                            remarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(breedingWeaningDTO.PigletsRemarkValues.ConceptKind, breedingWeaningDTO.PigletsRemarkValues.SubConceptKind);
                            if (remarkValues.IsSuccess)
                            {
                                RemarkValuesView.CompleteRemarkValues(breedingWeaningDTO.PigletsRemarkValues, remarkValues.Value);
                            }
                        }
                    }
                }

                // Alerts and results are computed on the new sheet before it becomes current.
                RefreshAlerts(uiSowSheet);
                RefreshResult(uiSowSheet);

                // This must come before the following lines: lactation periods and
                // ChangeSowInFilteredSows read CurrentItem, which holds the new sheet only after
                // this call.
                Manager.MoveCurrentTo(uiSowSheet);
                CurrentItem.LactationPeriods = SowSheetRule.GetLactationPeriods(uiSowSheet.BreedingEvents);

                ChangeSowInFilteredSows();
            }
            else
            {
                Manager.MoveCurrentTo(null);
            }


            // A kept parity is capped at the new sheet's last parity. For example, kept 5 with
            // LastParity 3 gives 3, while kept 2 stays 2.
            if (currentParity != null)
            {
                CurrentItem.CurrentParity = currentParity.GetValueOrDefault() <= CurrentItem.LastParity 
                    ? currentParity.Value 
                    : CurrentItem.LastParity;
            }
            else
            {
                // Without a kept parity, a sow with events opens at its last parity. A sow without
                // events opens one above the parity of its in-farm introduction entry, and never
                // below 1: an entry parity of 2 gives 3, and no such identity gives 0 + 1 = 1.
                SowSheetProductionUnitIdentityView entryOfSowSheetIdentity = CurrentItem.ProductionUnitIdentities.FirstOrDefault(item => item.UpdatingEntity.Entry.Kind == BreedingEventKind.Introduction && item.UpdatingEntity.Entry.Nature == BreedingEventNature.InFarm);

                CurrentItem.CurrentParity = !CurrentItem.UpdatingEntity.BreedingEvents.IsNullOrEmpty() ? CurrentItem.LastParity : Lanlavik.Math.Max(new int[2] { ((entryOfSowSheetIdentity != null ? entryOfSowSheetIdentity.UpdatingEntity.Entry.Parity.GetValueOrDefault() : 0) + 1), 1 });
            }
        }
    }
}
