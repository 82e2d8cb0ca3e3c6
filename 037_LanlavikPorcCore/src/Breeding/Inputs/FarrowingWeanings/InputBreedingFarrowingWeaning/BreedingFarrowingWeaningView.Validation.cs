using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
    public partial class BreedingFarrowingWeaningView : EntityViewBase<BreedingFarrowingWeaning>
    {
        #region events

        private static void BreedingFarrowingWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView> e)
        {
            if (!e.EntityView.Module.States.IsActive(InputBreedingFarrowingWeaningModule.PreLoadState))
            {
                var result = new BusinessResult();

                var updatingEntity = e.EntityView.UpdatingEntity;
                var sow = CloneableManager.DeepCopy<FarrowingWeaningSow>(e.EntityView.Sow);

                var batchSchedules = new Dictionary<Guid, BatchSchedule>();
                if (sow != null)
                {
                    var productionUnitIds = sow.Events.Select(item => item.ProductionUnitId).Distinct().ToList();

                    if (!productionUnitIds.Contains(e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault()))
                    {
                        productionUnitIds.Add(e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
                    }

                    foreach (var pu in productionUnitIds)
                    {
                        var ret = e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description)
                                    .LoadBatchSchedule(UserContext.Current.Specification.Id, pu);
                        result.Merge(ret);
                        if (ret.IsSuccess && ret.Value != null)
                        {
                            batchSchedules.Add(pu, ret.Value);
                        }
                    }
                }

                result.Merge(BreedingFarrowingWeaningRule.Check(updatingEntity, sow, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.PreferenceInputProductionUnit, PreferenceLimit, e.EntityView.PreferenceAverageValue, batchSchedules, true));

                if (result.HasViolations(BusinessErrorKindsCore.FarrowingWeaning.CannotCreateCoveringWithoutForced))
                {
                    var covFarDate = SowRule.CalculateCoveringDate(updatingEntity.FarrowingDate.Value, e.EntityView.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());                        
                    var prevEvent = BreedingFarrowingWeaningRule.GetPreviousEvent(updatingEntity, sow);
                    var presence = BreederRule.GetPresence(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, sow.Presences);
                    if (DialogBox.Confirm("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.AskCreateCovering", covFarDate, covFarDate.Subtract(prevEvent != null ? prevEvent.EventDate.Value : presence.EntryDate).Days,
                        BreederRule.GetLastEventKindLabel(presence.EntryDate, prevEvent != null ? prevEvent.EventDate : null,
                        prevEvent != null ? (BreedingEventKind?)prevEvent.Kind : null, prevEvent != null ? (BreedingEventNature?)prevEvent.Nature : null, presence.OutputDate, null)) == MessageBoxResult.OK)
                    {
                        updatingEntity.ForceCoveringCreation = true;
                        result = BreedingFarrowingWeaningRule.Check(updatingEntity, sow, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.PreferenceInputProductionUnit, PreferenceLimit, e.EntityView.PreferenceAverageValue, null, true);
                    }
                }

                if (result.IsSuccess)
                {
                    var fertilizeCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(updatingEntity, sow);
                    var currentEvent = (fertilizeCovering != null) ?
                                                                      new BatchBreedingEventParams
                                                                      {
                                                                          Id = updatingEntity.FarrowingId,
                                                                          Kind = BreedingEventKind.FARROWING_WEANING,
                                                                          Nature = BreedingEventNature.NONE,
                                                                          BatchId = updatingEntity.BatchId,
                                                                          CoveringDate = fertilizeCovering.EventDate,
                                                                          FarrowingDate = updatingEntity.FarrowingDate,
                                                                          WeaningDate = null,
                                                                          PreviousBatchId = fertilizeCovering.BatchId,
                                                                      }
                                                                      : new BatchBreedingEventParams
                                                                      {
                                                                          Id = updatingEntity.FarrowingId,
                                                                          Kind = BreedingEventKind.FARROWING_WEANING,
                                                                          Nature = BreedingEventNature.NONE,
                                                                          BatchId = updatingEntity.BatchId,
                                                                          CoveringDate = null,
                                                                          FarrowingDate = updatingEntity.FarrowingDate,
                                                                          WeaningDate = null,
                                                                          PreviousBatchId = null
                                                                      };
                    var checkResult = e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).CheckBatches(UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), new List<BatchBreedingEventParams> {currentEvent });

                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => updatingEntity.BatchId, checkResult));
                }

                var borneAliveNumberIds = new Dictionary<RemarksCategoryControlField, decimal>();
                if (e.EntityView.LivebornNumber != null)
                {
                    borneAliveNumberIds.Add(RemarksCategoryControlField.LivebornNumber, e.EntityView.LivebornNumber.Value);
                }

                if (e.EntityView.MummifiedNumber != null)
                {
                    borneAliveNumberIds.Add(RemarksCategoryControlField.MummifiedNumber, e.EntityView.MummifiedNumber.Value);
                }

                if (e.EntityView.StillbornNumber != null)
                {
                    borneAliveNumberIds.Add(RemarksCategoryControlField.StillbornNumber, e.EntityView.StillbornNumber.Value);
                }

                result.Merge(e.EntityView.PigletsRemarkValues.CheckCategoryTotals(borneAliveNumberIds));

                //Test sur libs sante
                if (result.IsSuccess)
                {
                    if (
                        DateHelper.IsLessThan(
                            e.EntityView.Entity.MinPigletHealthTreatmentDate, e.EntityView.FarrowingDate) &&
                        DialogBox.Confirm(
                            "Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.PigletTreatmentDeleteConfirmMessage") !=
                        MessageBoxResult.OK)
                    {
                        result.AddError(
                            () => e.EntityView.FarrowingDate,
                            BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid,
                            "Core.Breeding.Inputs.Farrowings.Errors.PigletTreatmentMinDate",
                            e.EntityView.Entity.MinPigletHealthTreatmentDate);
                    }

                    if (e.EntityView.Entity.MaxPigletHealthTreatmentDate != null &&
                        DateHelper.IsGreaterThan(
                            e.EntityView.Entity.MaxPigletHealthTreatmentDate.Value, e.EntityView.WeaningDate) &&
                        DialogBox.Confirm(
                            "Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.PigletTreatmentDeleteConfirmMessage") !=
                        MessageBoxResult.OK)
                    {
                        result.AddError(
                            () => e.EntityView.WeaningDate,
                            BusinessErrorKindsCore.FarrowingWeaning.WeaningDateInvalid,
                            "Core.Breeding.Inputs.Weanings.Errors.PigletTreatmentMaxDate",
                            e.EntityView.Entity.MaxPigletHealthTreatmentDate);
                    }
                }

                //Test dates traitements
                if (result.IsSuccess)
                {
                    FarrowingWeaningPigletHealthTreatment maxTreatment = null;
                    foreach (var pigletHealthTreatment in e.EntityView.Entity.PigletHealthTreatments.Where(item => DateHelper.HasNotValue(item.HealthTreatmentDate)))
                    {
                        var ph = pigletHealthTreatment.TreatmentDate;
                        var pigstart = HealthRule.GetPigletBalanceAtTreatmentDate(ph,
                            e.EntityView.UpdatingEntity.PigletMortalityValues, e.EntityView.LivebornNumber,
                            e.EntityView.AdoptedNumber.GetValueOrDefault(), null, null);
                        if ((pigletHealthTreatment.PigletNumber > pigstart) && (maxTreatment == null))
                        {
                            if (DialogBox.Confirm("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.PigletTreatmentNumberAdjustConfirmMessage", pigstart) !=
                                        MessageBoxResult.OK)
                            {
                                maxTreatment = pigletHealthTreatment;
                            }
                        }
                        else
                        {
                            if ((maxTreatment != null) &&
                                ((pigletHealthTreatment.PigletNumber > maxTreatment.PigletNumber) ||
                                 (pigletHealthTreatment.PigletNumber == maxTreatment.PigletNumber && DateHelper.IsGreaterThan(pigletHealthTreatment.TreatmentDate, maxTreatment.TreatmentDate))))
                            {
                                maxTreatment = pigletHealthTreatment;
                            }
                        }
                    }

                    if (maxTreatment != null)
                    {
                        result.AddError(
                            () => e.EntityView.LivebornNumber,
                            BusinessErrorKindsCore.FarrowingWeaning.LivebornNumberInvalid,
                            "Core.Breeding.Inputs.Farrowings.Errors.PigletTreatmentRemainingNumber",
                            maxTreatment.PigletNumber, maxTreatment.TreatmentDate);
                    }
                }

                e.EntityView.CheckBusinessResult(result);
                e.EntityView.SetValues(updatingEntity, true);
            }
        }

        public int? InitialKeptNumber { get; set; }
        public int? InitialMummifiedNumber { get; set; }
        public int? InitialMaleLivebornNumber { get; set; }
        public int? InitialFemaleLivebornNumber { get; set; }
        public decimal? InitialLivebornTotalWeight { get; set; }
        #endregion events

        #region methods

        public void InitializeValuesWithPreference()
        {
            InitialMaleLivebornNumber = MaleLivebornNumber;
            InitialFemaleLivebornNumber = FemaleLivebornNumber;
            InitialMummifiedNumber = MummifiedNumber;
            InitialKeptNumber = KeptNumber;
            InitialLivebornTotalWeight = LivebornTotalWeight;
        }

        #endregion methods

        #region properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid FarrowingId
        {
            get { return base.GetValue<Guid>(FarrowingIdProperty); }
            set { base.SetValue<Guid>(FarrowingIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid SowId
        {
            get { return base.GetValue<Guid>(SowIdProperty); }
            set { base.SetValue<Guid>(SowIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get { return base.GetValue<Guid?>(BatchIdProperty); }
            set { base.SetValue<Guid?>(BatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return base.GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { base.SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get { return base.GetValue<int?>(ParityProperty); }
            set { base.SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? FarrowingDate
        {
            get { return base.GetValue<DateTime?>(FarrowingDateProperty); }
            set { base.SetValue<DateTime?>(FarrowingDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LivebornNumber
        {
            get { return base.GetValue<int?>(LivebornNumberProperty); }
            set { base.SetValue<int?>(LivebornNumberProperty, value); }
        }

        #endregion properties
    }
}
