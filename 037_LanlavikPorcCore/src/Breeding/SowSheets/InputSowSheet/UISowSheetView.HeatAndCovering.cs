/*
 * Handles two events of the sow sheet's heat and covering rows. When a heat date is entered on a
 * row with no localization, the handler fills in a default localization, but only while the sow
 * has not left. The covering validation loads up to four boars and the covering type. It then runs
 * the covering rule against the breeding preferences and the production unit's batch schedule. If
 * that check passes and the covering's batch differs from the stored one, the batches are
 * refreshed.
 */
using System;
using System.Collections.Generic;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// Vue de l'entité de gestion
    /// </summary>
    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        /// <summary>
        /// Date de chaleur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HeatEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, DateTime?> e)
        {
            // Runs only when a date was entered and the heat has no localization yet, so a
            // localization chosen by hand is never overwritten.
            if (e.CurrentValue != null && e.EntityView.LocalizationId.IsNullOrEmpty())
            { 
                // The current localization of the production unit identity is the base from which
                // the default is derived, so without it nothing is set.
                if (!this.CurrentPUIdentity.LocalizationId.IsNullOrEmpty())
                {
                    // Départ en chaleur/Back to oestrus
                    // Départ en retour général/Back with another batch
                    // Départ en maternité/Farrowing : La localisation reste inchangée.
                    if (!this.CurrentPUIdentity.Output.EventDate.HasValue && !this.CurrentPUIdentity.TransferOutput.EventDate.HasValue)
                    {
                        // Only reached when neither an output nor a transfer output date exists,
                        // so a sow that has left keeps its localization unchanged.
                        BusinessResult<Guid?> res = this.GetDefaultLocalization(e.EntityView.UpdatingEntity, this.UpdatingEntity.BreedingEvents, this.CurrentPUIdentity.LocalizationId.Value);
                        // If the result fails the check, the localization stays empty.
                        if (e.EntityView.CheckBusinessResult(res))
                            e.EntityView.LocalizationId = res.Value;
                    }
                }
            }


            // A heat at or above LastParity belongs to the latest cycle, so the last-event display
            // is notified.
            if (e.EntityView.Parity >= this.LastParity)
                this.RaisePropertyChangedLastEventUP();
        }

        void SowSheetBreedingCoveringViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreedingCovering, SowSheetBreedingCoveringView> e)
        {
            // Contrôles 7-7.0 (CheckCovering)
            BusinessResult br = new BusinessResult();
            // Collects only the boars that loaded while the merged result stayed successful, at
            // most four entries.
            List<BoarLookup> boarsLookup = new List<BoarLookup>();

            if (e.EntityView.BoarId1.HasValue)
            {
                BusinessResult<BoarLookup> resBoar = this.Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(e.EntityView.ProductionUnitId, e.EntityView.BoarId1.Value);
                br.Merge(resBoar);
                // Tests the merged result, not resBoar alone, so after any earlier failure later
                // boars are still loaded but never added.
                if (br.IsSuccess)
                {
                    boarsLookup.Add(resBoar.Value);
                }
            }
            if (e.EntityView.BoarId2.HasValue)
            {
                BusinessResult<BoarLookup> resBoar = this.Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(e.EntityView.ProductionUnitId, e.EntityView.BoarId2.Value);
                br.Merge(resBoar);
                if (br.IsSuccess)
                {
                    boarsLookup.Add(resBoar.Value);
                }
            }
            if (e.EntityView.BoarId3.HasValue)
            {
                BusinessResult<BoarLookup> resBoar = this.Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(e.EntityView.ProductionUnitId, e.EntityView.BoarId3.Value);
                br.Merge(resBoar);
                if (br.IsSuccess)
                {
                    boarsLookup.Add(resBoar.Value);
                }
            }
            if (e.EntityView.BoarId4.HasValue)
            {
                BusinessResult<BoarLookup> resBoar = this.Module.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(e.EntityView.ProductionUnitId, e.EntityView.BoarId4.Value);
                br.Merge(resBoar);
                if (br.IsSuccess)
                {
                    boarsLookup.Add(resBoar.Value);
                }
            }

            ///Contrôle 7.8 CoveringType
            CoveringType coveringType = null;
            // When there is no covering type id, coveringType stays null and is passed as null to
            // the rule.
            if (!e.EntityView.CoveringTypeId.IsNullOrEmpty())
            {
                BusinessResult<CoveringType> resCoveringType = this.Module.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType(e.EntityView.CoveringTypeId.Value);
                br.Merge(resCoveringType);
                if (br.IsSuccess)
                {
                    coveringType = resCoveringType.Value;
                }
            }
            // The covering rule runs only if every boar and the covering type loaded without
            // error.
            if (br.IsSuccess)
            {
                // The batch schedule is read for the current user's specification and this
                // production unit.
                br.Merge(SowSheetRule.CheckBreedingCovering(e.EntityView.UpdatingEntity, coveringType, boarsLookup, BreedingPreferenceContext.DefaultContext.PreferenceLimit, BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.ProductionUnitId), e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId).Value));
            }
            // The batches are refreshed only when validation passes and the view's BatchId differs
            // from the saved entity's. For example, a change from batch A to B triggers a refresh,
            // while an unchanged batch does not.
            if (e.EntityView.CheckBusinessResult(br) && !GuidHelper.IsEqual(e.EntityView.BatchId, ((SowSheetBreedingEvent)e.EntityView.Entity).BatchId))
            {
                this.UpdateBatches(e.EntityView.Id);
            }
        }
    }
}
