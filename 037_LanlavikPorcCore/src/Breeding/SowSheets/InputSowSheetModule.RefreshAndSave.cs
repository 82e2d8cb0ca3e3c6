namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Rights;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Boars;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Common.Modules;
    using Remarks = Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Breeding.Results;
    using Lanlavik.Porc.Core.Breeding;

    /// <summary>
    /// Module of sow sheet input form
    /// </summary>
    public partial class InputSowSheetModule : POInputItemModule<UISowSheet, UISowSheetView, SowSheetModuleManager>
    {
        #region Private methods

        /// <summary>
        /// Refresh alerts
        /// </summary>
        /// <param name="sowSheet">Current UISowSheet</param>
        private void RefreshAlerts(UISowSheet sowSheet)
        {
            var remarkValues = new List<RemarkValue>();

            // Careeer
            if (sowSheet.FarmIdentity.CareerRemarks != null && !EnumerableHelper.IsNullOrEmpty(sowSheet.FarmIdentity.CareerRemarks.Values))
            {
                remarkValues.AddRange(sowSheet.FarmIdentity.CareerRemarks.Values);
            }

            foreach (var item in sowSheet.ProductionUnitIdentities)
            {
                // Entry
                if (item.Entry.RemarkValues != null && !EnumerableHelper.IsNullOrEmpty(item.Entry.RemarkValues.Values))
                {
                    remarkValues.AddRange(item.Entry.RemarkValues.Values);
                }
                // Transfer Output
                if ((SowSheetBreedingEvent)item.TransferOutput != null && ((SowSheetBreedingEvent)item.TransferOutput).RemarkValues != null
                    && !EnumerableHelper.IsNullOrEmpty(((SowSheetBreedingEvent)item.TransferOutput).RemarkValues.Values))
                {
                    remarkValues.AddRange(((SowSheetBreedingEvent)item.TransferOutput).RemarkValues.Values);
                }
                // Output
                if ((SowSheetBreedingEvent)item.Output != null && ((SowSheetBreedingEvent)item.Output).RemarkValues != null && !EnumerableHelper.IsNullOrEmpty(((SowSheetBreedingEvent)item.Output).RemarkValues.Values))
                {
                    remarkValues.AddRange(((SowSheetBreedingEvent)item.Output).RemarkValues.Values);
                }
            }

            foreach (var item in sowSheet.BreedingEvents)
            {
                // Simple remarks
                if (item.RemarkValues != null && !EnumerableHelper.IsNullOrEmpty(item.RemarkValues.Values))
                {
                    remarkValues.AddRange(item.RemarkValues.Values);
                }

                RemarkValues piglettesRemarkValues = null;
                // Piglet remarks exist only on farrowing and adoptive weaning events, so only
                // those kinds are cast to read them. The casts assume that the Kind and Nature
                // values match the concrete type.
                switch (item.Kind)
                {
                    case BreedingEventKind.Farrowing:
                        piglettesRemarkValues = ((SowSheetBreedingFarrowing)item).PigletsRemarkValues;
                        if (piglettesRemarkValues != null && !EnumerableHelper.IsNullOrEmpty(piglettesRemarkValues.Values))
                        {
                            remarkValues.AddRange(piglettesRemarkValues.Values);
                        }
                        break;
                    case BreedingEventKind.Weaning:
                        switch (item.Nature)
                        {
                            case BreedingEventNature.AdoptiveWeaning:
                                piglettesRemarkValues = ((SowSheetBreedingAdoptiveWeaning)item).PigletsRemarkValues;
                                if (piglettesRemarkValues != null && !EnumerableHelper.IsNullOrEmpty(piglettesRemarkValues.Values))
                                {
                                    remarkValues.AddRange(piglettesRemarkValues.Values);
                                }
                                break;
                        }
                        break;
                }
            }

            var resultRemarkList = new List<Remark>();
            // Retrieving the list of Remarks concerning Animals and Sow
            BusinessResult<IEnumerable<Remark>> remarkListResult = InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(RemarkConceptKind.Animal, RemarkSubConceptKind.Sow);
            if (remarkListResult.IsSuccess && !remarkListResult.Value.IsNullOrEmpty())
            {
                resultRemarkList.AddRange(remarkListResult.Value);
            }

            // Retrieving the list of Remarks concerning all situations
            remarkListResult = InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(RemarkConceptKind.SituationNone, RemarkSubConceptKind.None);
            if (remarkListResult.IsSuccess && !remarkListResult.Value.IsNullOrEmpty())
            {
                resultRemarkList.AddRange(remarkListResult.Value);
            }

            // Retrieving the list of Remarks concerning situation
            remarkListResult = InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(RemarkConceptKind.Situation, RemarkSubConceptKind.None);
            if (remarkListResult.IsSuccess && !remarkListResult.Value.IsNullOrEmpty())
            {
                resultRemarkList.AddRange(remarkListResult.Value);
            }

            // The tooltip lists are built by separate calls, so they are separate lists from the
            // displayed alerts.
            sowSheet.NegativeAlerts = Remarks.RemarkRule.GetAllAlerts(remarkValues, resultRemarkList, RemarkAlert.Negative);
            sowSheet.NegativeAlertsToolTip = Remarks.RemarkRule.GetAllAlerts(remarkValues, resultRemarkList, RemarkAlert.Negative);

            sowSheet.PositiveAlerts = Remarks.RemarkRule.GetAllAlerts(remarkValues, resultRemarkList, RemarkAlert.Positive);
            sowSheet.PositiveAlertsToolTip = Remarks.RemarkRule.GetAllAlerts(remarkValues, resultRemarkList, RemarkAlert.Positive);
        }

        /// <summary>
        /// Refresh result
        /// </summary>
        /// <param name="sowSheet">Current UISowSheet</param>
        private void RefreshResult(UISowSheet sowSheet)
        {
            // Si la date de naissance est valide pour que la valeur d'initialisation du début de la carrière ai un sens
            if (sowSheet.FarmIdentity.IsValidCareer)
            {
                // Searching the calculations not empty
                List<SowCareerResultCriterion> sowCareerResultCriteria = SowCareerCriterionRule.CalculationSowCareerCriterion(
                    SowCareerCriterionRule.ConvertToSowCareerResultBreedingEvent(
                        CurrentNavigationContext.ProductionUnitId.Value,
                        sowSheet.Id,
                        sowSheet.FarmIdentity.BirthDate.Value,
                        sowSheet.ProductionUnitIdentities,
                        sowSheet.BreedingEvents)
                        , DateTime.Today
                        ,
                        UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax.Value,
                        UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringAbortionNewParityIntervalMin.Value,
                        UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.NumberOfDaysToSowConsideredPregnantMin ?? default(int));

                // Parity 0 holds the career-wide totals and the other entries are per-parity rows,
                // so the list splits on that value. If no entry has parity 0,
                // SowCareerResultCriterion becomes null and RefreshGraph builds an empty graph.
                sowSheet.SowCareerResultCriteria = sowCareerResultCriteria.Where(item => item.Parity != default(Int32)).ToList();
                sowSheet.SowCareerResultCriterion = sowCareerResultCriteria.FirstOrDefault(item => item.Parity == default(Int32));

                // Refresh Graph
                RefreshGraph(sowSheet);
            }
        }

        /// <summary>
        /// Refresh graph
        /// </summary>
        /// <param name="sowSheet">Current UISowSheet</param>
        private static void RefreshGraph(UISowSheet sowSheet)
        {
            // The guard sits here because this static method dereferences sowSheet at once.
            if (sowSheet == null) { throw new ArgumentNullException("sowSheet"); }

            var downTimeGraph = new List<SowSheetDownTimeSerie>();
            // Without parity-0 totals the graph is set to an empty list, not left as it was
            // before.
            if (sowSheet.SowCareerResultCriterion != null)
            {
                var serieItem = new SowSheetDownTimeSerie();
                // Premiere parite lors de l'affichage sans aucun evenements de reproductions
                if (sowSheet.SowCareerResultCriteria.Count == default(Int32))
                {
                    // Pour que l'on voit la chute de reforme en question, il ne doit pas y avoir d'engestrement.
                    // Si ce n'est pas le cas on laisse le chute de reforme avant l'engestrement
                    if ((Int32)(sowSheet.SowCareerResultCriterion.PeriodBeforeOutPutDays ?? default(Decimal)) > default(Int32))
                    {
                        // Ignored the error linked to the abortion because we have no value. We just display the data about the cullingDownTime and the labels
                        serieItem = new SowSheetDownTimeSerie { Parity = default(Int32), ParityLabel = " ", CullingDownTimeNumber = (Int32)(sowSheet.SowCareerResultCriterion.PeriodBeforeOutPutDays ?? default(Decimal)) > 0 ? (Int32)(sowSheet.SowCareerResultCriterion.PeriodBeforeOutPutDays ?? default(Decimal)) : default(Nullable<Int32>) };
                        serieItem.CullingDownTimeToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphCullingTooltip", serieItem.CullingDownTimeNumber);
                        serieItem.EntryCoveringDownTimeToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphEntryCoveringTooltip", serieItem.EntryCoveringDownTimeNumber);
                    }
                    else
                    {
                        serieItem = new SowSheetDownTimeSerie { Parity = default(Int32), ParityLabel = " ", EntryCoveringDownTimeNumber = (Int32)(sowSheet.SowCareerResultCriterion.PeriodBeforeFirstCoveringDays ?? default(Decimal)) };
                        serieItem.EntryCoveringDownTimeToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphEntryCoveringTooltip", serieItem.EntryCoveringDownTimeNumber);

                    }
                    downTimeGraph.Add(serieItem);
                }
                else
                {
                    // Premiere parite lors de l'affichage avec des evenements de reproductions
                    serieItem = new SowSheetDownTimeSerie { Parity = default(Int32), ParityLabel = " ", EntryCoveringDownTimeNumber = (Int32)(sowSheet.SowCareerResultCriterion.PeriodBeforeFirstCoveringDays ?? default(Decimal)) };
                    serieItem.EntryCoveringDownTimeToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphEntryCoveringTooltip", serieItem.EntryCoveringDownTimeNumber);
                    downTimeGraph.Add(serieItem);
                }

                // Pour la 0ieme parité s'il y a une évolution et que des éléments existe alors ajout d'un item nul dans le graph
                if (!EnumerableHelper.IsNullOrEmpty(sowSheet.SowCareerResultCriteria) && sowSheet.SowCareerResultCriteria[0].Parity > default(Int32))
                {
                    // Parities before the first computed one get empty bars from 1 upward, so the
                    // axis has no gaps. Example: a first computed parity of 3 adds empty Parity1
                    // and Parity2 before it.
                    for (int i = 0x1; i < sowSheet.SowCareerResultCriteria[0].Parity; i++)
                    {
                        serieItem = new SowSheetDownTimeSerie { Parity = i, ParityLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.Parity") + i.ToString(CultureInfo.CurrentCulture) };
                        downTimeGraph.Add(serieItem);
                    }
                }

                foreach (var item in sowSheet.SowCareerResultCriteria)
                {
                    var simpleDownTimeSerie = new SowSheetDownTimeSerie { Parity = item.Parity, ParityLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.Parity") + item.Parity.ToString(CultureInfo.CurrentCulture) };

                    // Ignored the error linked to the abortion because we have no value. We just display the data about abortion
                    simpleDownTimeSerie.AbortionDownTimeNumber = item.PeriodAbortionPregnancyDays > default(Decimal) ? (Int32?)item.PeriodAbortionPregnancyDays : default(Nullable<Int32>);
                    simpleDownTimeSerie.PregnancyDayNumber = item.PeriodPregnancyDays > default(Decimal) ? (Int32?)item.PeriodPregnancyDays : default(Nullable<Int32>);
                    simpleDownTimeSerie.NursingDayNumber = item.PeriodLactationDays > default(Decimal) ? (Int32?)item.PeriodLactationDays : default(Nullable<Int32>);
                    simpleDownTimeSerie.WFSIDownTimeNumber = item.PeriodBeforeFertilizingCoveringDays > default(Decimal) ? (Int32?)item.PeriodBeforeFertilizingCoveringDays : default(Nullable<Int32>);
                    simpleDownTimeSerie.HeatReturnDownTimeNumber = item.PeriodWaitingCoveringDays > default(Decimal) ? (Int32?)item.PeriodWaitingCoveringDays : default(Nullable<Int32>);
                    simpleDownTimeSerie.CullingDownTimeNumber = item.PeriodBeforeOutPutDays > default(Decimal) ? (Int32?)item.PeriodBeforeOutPutDays : default(Nullable<Int32>);

                    // Per-parity series never set EntryCoveringDownTimeNumber, so this tooltip is
                    // built from a null value.
                    simpleDownTimeSerie.EntryCoveringDownTimeToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphEntryCoveringTooltip", simpleDownTimeSerie.EntryCoveringDownTimeNumber);
                    simpleDownTimeSerie.WFSIDownTimeToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphWFSITooltip", simpleDownTimeSerie.WFSIDownTimeNumber);
                    simpleDownTimeSerie.HeatReturnDownTimeToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphHeatReturnTooltip", simpleDownTimeSerie.HeatReturnDownTimeNumber);
                    simpleDownTimeSerie.AbortionDownTimeToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphAbortionTooltip", simpleDownTimeSerie.AbortionDownTimeNumber);
                    simpleDownTimeSerie.PregnancyDayToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphPregnancyTooltip", simpleDownTimeSerie.PregnancyDayNumber);
                    simpleDownTimeSerie.NursingDayToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphNursingTooltip", simpleDownTimeSerie.NursingDayNumber);
                    simpleDownTimeSerie.CullingDownTimeToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.GraphCullingTooltip", simpleDownTimeSerie.CullingDownTimeNumber);

                    downTimeGraph.Add(simpleDownTimeSerie);
                }

                // Complete the 10 parity if not enough data
                for (int i = downTimeGraph.Count; i < 10; i++)
                {
                    serieItem = new SowSheetDownTimeSerie
                    {
                        Parity = i,
                        ParityLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.Parity") + i.ToString(CultureInfo.CurrentCulture)
                    };
                    downTimeGraph.Add(serieItem);
                }
            }

            sowSheet.DownTimeGraph = downTimeGraph;
        }

        #endregion Private methods

        #region Event methods

        /// <summary>
        /// Save identity or parity
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The <see cref="ExecutedEventArgs"/> instance containing the event data.</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            var result = new BusinessResult();

            // Only the active tab is saved. An unmatched tab leaves an empty result, which still
            // goes through CheckBusinessResult and the batch refresh.
            if (CurrentTabItem == SowSheetTabIdentity)
            {
                var uiSowSheetResult = ServiceProviderHelper<ISowSheetService>.Instance.SaveIdentity(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value, CurrentItem.Id, CurrentItem.FarmIdentity.UpdatingEntity, CurrentItem.CurrentPUIdentity.UpdatingEntity);
                result.Merge(POBusinessResultHelper.ChangeViolationsPath(uiSowSheetResult, CurrentItem));

                if (result.IsSuccess)
                {
                    // Si mise à jour de l'identité alors problème de mise à jour du tableau de bord des truies en attente pour l'affiche des deltas et des vérifications de total
                    _sowSheetAfterSave = uiSowSheetResult.Value;

                    if (_sowSheetAfterSave != null)
                    {
                        // The batch statistics of the production unit holding the sow entry are
                        // refreshed as well. That unit can differ from the current navigation
                        // unit, which is refreshed further down.
                        SowSheetProductionUnitIdentity sowSheetProductionUnitIdentity = _sowSheetAfterSave.ProductionUnitIdentities.FirstOrDefault(item => item.Entry.Nature == BreedingEventNature.SowEntry);
                        if (sowSheetProductionUnitIdentity != null)
                        {
                            // Mise à jour de l'état de la bande s'il y a eu une entrée
                            var batchDataProvider = InstanceFor<BatchDataProvider>(BatchDataProvider.Description);
                            batchDataProvider.UpdateStatisticsAsync(sowSheetProductionUnitIdentity.ProductionUnitId);
                        }
                    }
                }
            }
            else if (CurrentTabItem == SowSheetTabParity)
            {
                // Récupération de l'identifiant de l'événement avant sauvegarde, comme ce dernier est modifié pour la sauvegarde dans "Sow"
                if (CurrentItem.BreedingEvents.CurrentItem != null)
                {
                    // The Id is read before SaveParity, because saving can change the event.
                    // AfterSave uses this Id to select the same event again once the record is
                    // reloaded.
                    _lastBreedingEventIdBeforeSave = ((IEditableAdapter<SowSheetBreedingEvent>)CurrentItem.BreedingEvents.CurrentItem).UpdatingEntity.Id;
                }

                // Récupération des boars pour mettre à jour leur IsUse
                var sowSheetBreedingEvents = new List<SowSheetBreedingEvent>();
                var boarsId = new List<Guid>();
                // Only events of the parity being edited are sent. SaveParity replaces that parity
                // alone.
                foreach (var item in CurrentItem.UpdatingEntity.BreedingEvents.Where(item => item.Parity == CurrentItem.CurrentParity))
                {
                    if (item is UISowSheetBreedingWeaning)
                    {
                        // Weaning events are converted from their UI form before saving. All other
                        // events go to the service as they are.
                        sowSheetBreedingEvents.Add(CreateWeaningFromUIWeaning(item as UISowSheetBreedingWeaning));
                    }
                    else
                    {
                        sowSheetBreedingEvents.Add(item);
                    }

                    // Récupération des boars
                    if (item is SowSheetBreedingCovering)
                    {
                        if ((item as SowSheetBreedingCovering).BoarId1 != null)
                        {
                            // Each covering can carry up to four boars. Ids may repeat across
                            // coverings, and duplicates are passed to UpdateIsUseStatistics as
                            // they stand.
                            boarsId.Add((item as SowSheetBreedingCovering).BoarId1.Value);
                        }
                        if ((item as SowSheetBreedingCovering).BoarId2 != null)
                        {
                            boarsId.Add((item as SowSheetBreedingCovering).BoarId2.Value);
                        }
                        if ((item as SowSheetBreedingCovering).BoarId3 != null)
                        {
                            boarsId.Add((item as SowSheetBreedingCovering).BoarId3.Value);
                        }
                        if ((item as SowSheetBreedingCovering).BoarId4 != null)
                        {
                            boarsId.Add((item as SowSheetBreedingCovering).BoarId4.Value);
                        }
                    }
                }

                var sowSheetResult = ServiceProviderHelper<ISowSheetService>.Instance.SaveParity(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value, CurrentNavigationContext.ProductionUnitId.Value, CurrentItem.Id, CurrentItem.CurrentParity, sowSheetBreedingEvents);
                result.Merge(POBusinessResultHelper.ChangeViolationsPath(sowSheetResult, CurrentItem));

                if (result.IsSuccess)
                {
                    _sowSheetAfterSave = sowSheetResult.Value;
                    // Update statistics IsUse of boars
                    var boarDataProvider = InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description);
                    // Boars are flagged as used only after a successful save, so a rejected parity
                    // leaves their usage unchanged.
                    boarDataProvider.UpdateIsUseStatistics(boarsId, true);

                    OnFocusOnParityNumber();
                }
            }
            else if (CurrentTabItem == SowSheetTabHealth)
            {
                result.Merge(this.SaveHealth());
            }

            // Update Batch Statistics
            if (CheckBusinessResult(result))
            {
                // Update statistics journalières (pour kpi et rappels/étape de bande)
                var batchDataProvider = InstanceFor<BatchDataProvider>(BatchDataProvider.Description);
                // This runs for every tab once the merged result passes CheckBusinessResult. The
                // daily statistics of the current production unit are refreshed after any
                // successful save.
                batchDataProvider.UpdateStatisticsAsync(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Reload sow identity after saving
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The <see cref="ExecutedEventArgs"/> instance containing the event data.</param>
        private void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (_sowSheetAfterSave != null)
            {
                // Reloading only happens after a successful identity or parity save. The health
                // save never sets this field.
                LoadSow(_sowSheetAfterSave);
                // The field is cleared right after use, so a later AfterSave without a successful
                // save does not reload stale data.
                _sowSheetAfterSave = null;

                // Récupération de l'événement sélectionné avant mise à jour des données
                if (_lastBreedingEventIdBeforeSave != null)
                {
                    // Events are matched on the Entity Id, not the UpdatingEntity, because the
                    // reloaded views carry the saved entities. If the event is gone after the
                    // save, the selection is left as LoadSow set it.
                    IViewBase<SowSheetBreedingEvent> breedingEventView = CurrentItem.BreedingEvents.FirstOrDefault(item => GuidHelper.IsEqual(((IEditableAdapter<SowSheetBreedingEvent>)item).Entity.Id, _lastBreedingEventIdBeforeSave.Value));
                    if (breedingEventView != null)
                    {
                        CurrentItem.BreedingEvents.MoveCurrentTo(breedingEventView);
                    }

                    // The remembered Id is reset only inside the reload branch. If a save fails,
                    // the Id survives until the next successful save, and that save overwrites it
                    // when an event is selected.
                    _lastBreedingEventIdBeforeSave = null;
                }
            }
        }

        /// <summary>
        /// Methode appeler apres la modification de l'identité de la truie
        /// </summary>
        protected override void EndClearCancelEdit()
        {
            // Dans le cas d'un clear identity, le nombre de parité va changer.
            // Ne pas retirer ce code ! EndClearCancelEdit est appelé après LoadSow, il faut ici remettre la parité mais il me faut la valeur avant EndClearCancelEdit...
            // ET il faut rester dans la parité pour laquelle l'utilisateur se trouvait... (même s'il n'a pas d'Insemination valide sur cette parité ce n'est pas bloquant)
            var currentParityBeforeLoad = (CurrentItem.CurrentParity > CurrentItem.LastParity) ? CurrentItem.LastParity : CurrentItem.CurrentParity;

            base.EndClearCancelEdit();

            // Déclenche calcul Output champs premettant ou non l'affichage des groupBox output et transferOutput
            // Statut de sortie en attendant de passer par les services et connaitre ce statut
            CurrentItem.OutputNature = ((SowSheetBreedingEvent)CurrentItem.CurrentPUIdentity.UpdatingEntity.TransferOutput).EventDate == null ? BreedingEventNature.OutputIdle : BreedingEventNature.TransferOutput;

            RaisePropertyChanged("IsOutput");
            RaisePropertyChanged("IsTransferOutput");

            // Parité sélectionnée valide dans le cas où la parité sélectionnée (avant le clear) était hors séquence julienne
            if (CurrentItem.CurrentParity != currentParityBeforeLoad)
            {
                // The base call can reset CurrentParity, so the value captured before it is
                // written back only when it differs. This avoids a needless property change when
                // nothing moved.
                CurrentItem.CurrentParity = currentParityBeforeLoad;
            }
        }

        #endregion Event methods
    }
}
