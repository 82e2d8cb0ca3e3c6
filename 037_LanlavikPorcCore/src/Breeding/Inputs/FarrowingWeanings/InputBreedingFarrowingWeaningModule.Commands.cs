/*
 * Fills and recalculates farrowing-weaning input rows and runs the module's toolbar commands. The
 * default-value dialog edits `InputDefaultValue` and saves it through the farrowing-weaning
 * service. `CopyDefaultValue` then copies those defaults into a row, working out piglet age and a
 * default batch from the dates. Two change handlers turn piglet counts into total weights.
 * Commands that open a dialog set a module state flag for as long as it is shown. The piglet
 * mortality dialog saves back through `SavePigletMortalityValues`, which can raise the row's dead
 * count.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
	public partial class InputBreedingFarrowingWeaningModule : POInputListModule<BreedingFarrowingWeaning, BreedingFarrowingWeaningView>
	{
		/// <summary>
		/// Defaults edited in the default-value dialog and saved by `OpenDefaultValue`; when null,
		/// the liveborn handler leaves the total weight alone.
		/// </summary>
		public DefaultValueBreedingFarrowingWeaning InputDefaultValue
		{
			get;
			set;
		}

		/// <summary>
		/// Fills the liveborn total weight as count times the default average weight, e.g. 12
		/// piglets at 1.4 gives 16.8. A cleared count, no defaults or no average weight leaves the
		/// stored total unchanged.
		/// </summary>
		private void LivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
			int? currentValue = e.CurrentValue;
			if (currentValue.HasValue && this.InputDefaultValue != null)
			{
				decimal? livebornAverageWeight = this.InputDefaultValue.LivebornAverageWeight;
				if (livebornAverageWeight.HasValue)
				{
					e.EntityView.LivebornTotalWeight = e.CurrentValue * livebornAverageWeight.Value;
				}
			}
		}

		/// <summary>
		/// Needs `InputDefaultValue` to be set, since every branch reads it without a null check.
		/// Each field is copied only when the default has a value, so fields without a default keep
		/// what the row already holds.
		/// </summary>
		private void CopyDefaultValue(BreedingFarrowingWeaning entity)
		{
			// The date block runs when either default date is set. It then writes both row dates,
			// so a missing default date overwrites the row's date with null.
			if (this.InputDefaultValue.FarrowingDate.HasValue || this.InputDefaultValue.WeaningDate.HasValue)
			{
				entity.FarrowingDate = this.InputDefaultValue.FarrowingDate.HasValue ? this.InputDefaultValue.FarrowingDate : default(DateTime?);
				entity.WeaningDate = this.InputDefaultValue.WeaningDate.HasValue ? this.InputDefaultValue.WeaningDate : default(DateTime?);
				if (entity.WeaningDate.HasValue && entity.FarrowingDate.HasValue)
				{
					// `TimeSpan.Days` gives whole days, so weaning 28 days and some hours after
					// farrowing gives an age of 28.
					entity.PigletsAge = (entity.WeaningDate.Value - entity.FarrowingDate.Value).Days;
				}
				BreedingEvent fertilizeCovering = null;
				// The sow's fertilizing covering is looked up only for a row with a sow; its date
				// and batch then feed the default batch choice.
				if (!GuidHelper.IsNullOrEmpty(entity.SowId))
				{
					fertilizeCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(entity, base.InstanceFor<FarrowingWeaningSowDataProvider>(FarrowingWeaningSowDataProvider.Description).LoadSow(base.CurrentNavigationContext.ProductionUnitId.Value, entity.SowId));
				}

				// With batch management off, this empty result is the one checked below.
				BusinessResult<Guid?> defaultBatch = new BusinessResult<Guid?>();
				if (PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None)
				{
					// The batch is placed by the farrowing date unless the mode is `WeaningDate`
					// and a weaning default exists. For example, `WeaningDate` mode with both
					// dates set gives false, so `PostWeaning`/`Weaning` is used.
					bool useFarrowingDate = this.InputDefaultValue.FarrowingDate.HasValue && (PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.WeaningDate || !this.InputDefaultValue.WeaningDate.HasValue);
					defaultBatch = BatchHelper.GetDefaultBatch(
						this, 
						UserContext.Current.Specification.Id, 
						CurrentNavigationContext.ProductionUnitId.Value,
						(fertilizeCovering != null) ? fertilizeCovering.EventDate : null, 
						entity.FarrowingDate, 
						entity.WeaningDate, 
						useFarrowingDate ? BreedingEventKind.Weaning : BreedingEventKind.PostWeaning, 
						useFarrowingDate ? BreedingEventNature.Parturition : BreedingEventNature.Weaning, 
						null, 
						(fertilizeCovering != null) ? fertilizeCovering.BatchId : null, 
						PreferenceBatchesManagement.BatchesManagementMode,
						this.PreferenceAverageValue, ClientContext.Current.InstalledLicence.Country);
				}

				// `BatchId` is assigned only when `CheckBusinessResult` accepts the result.
				if (base.CheckBusinessResult(defaultBatch))
				{
					entity.BatchId = defaultBatch.Value;
				}
			}
			if (this.InputDefaultValue.FarrowingLocalizationId.HasValue)
			{
				entity.FarrowingLocalizationId = this.InputDefaultValue.FarrowingLocalizationId;
			}
			if (this.InputDefaultValue.WeaningLocalizationId.HasValue)
			{
				entity.WeaningLocalizationId = this.InputDefaultValue.WeaningLocalizationId;
			}
			if (this.InputDefaultValue.FarrowingOperatorId.HasValue)
			{
				entity.FarrowingOperatorId = this.InputDefaultValue.FarrowingOperatorId;
			}
			if (this.InputDefaultValue.WeaningOperatorId.HasValue)
			{
				entity.WeaningOperatorId = this.InputDefaultValue.WeaningOperatorId;
			}
			// Group ids are replaced wholesale, not merged; clearing first keeps ids from being
			// added twice. An empty default list leaves the row's groups as they are.
			if (this.InputDefaultValue.SowsGroupIds.Any<Guid>())
			{
				entity.SowsGroupIds.Clear();
				entity.SowsGroupIds.AddRange(this.InputDefaultValue.SowsGroupIds);
			}

		}

		/// <summary>
		/// Shows the default-value dialog and saves the edited defaults only on OK. It then always
		/// calls `CancelExecutedDefault`, which pairs with the `SaveExecutedDefault` call made
		/// before the dialog opened.
		/// </summary>
		private static BusinessResult OpenDefaultValue(InputBreedingFarrowingWeaningModule module)
		{
			BusinessResult businessResult = new BusinessResult();
			DialogResult dialogResult;
			using (InputDefaultValueBreedingFarrowingWeaningForm inputDefaultValueBreedingFarrowingWeaning = new InputDefaultValueBreedingFarrowingWeaningForm(module))
			{
				// The open-dialog state is removed in the `finally` block, so it is cleared even
				// if `ShowDialog` throws.
				module.States.Include(_isOpenDefaultValueForm);
				try
				{
					dialogResult = inputDefaultValueBreedingFarrowingWeaning.ShowDialog(DialogHostButton.OKCancel);
				}
				finally
				{
					module.States.Exclude(_isOpenDefaultValueForm);
				}
			}
			if (dialogResult == DialogResult.OK)
			{
				businessResult.Merge(ServiceProviderHelper<IBreedingFarrowingWeaningService>.Instance.SaveDefaultValue(module.CurrentNavigationContext.ProductionUnitId.Value, module.CurrentNavigationContext.POContext.UserId, module.InputDefaultValue));
			}
			module.Manager.CancelExecutedDefault(module);
			// Makes sure the list has at least one row to type into once the defaults are set.
			if (EnumerableHelper.IsEmpty<BreedingFarrowingWeaningView>(module.CurrentItems))
			{
				module.CurrentItems.AddDispatched();
			}
			return businessResult;
		}

		/// <summary>
		/// The new weaned count and the current total are passed to `CalculateWeanedTotalWeight`,
		/// and its result replaces the total.
		/// </summary>
		private void WeanedByNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
		{
			e.EntityView.WeanedTotalWeight = CalculateWeanedTotalWeight(e.CurrentValue, e.EntityView.WeanedTotalWeight);
		}

		public ViewCommand DefaultValueCommand
		{
			get
			{
				return base.GetValue<ViewCommand>(DefaultValueCommandProperty);
			}
		}

		/// <summary>
		/// The dialog opens only when `SaveExecutedDefault` returns true; any save error is
		/// reported through `CheckBusinessResult`.
		/// </summary>
		private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingWeaningModule> e)
		{
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				e.EntityView.CheckBusinessResult(InputBreedingFarrowingWeaningModule.OpenDefaultValue(e.EntityView));
			}
		}

		public ViewCommand ShowSowCareerSheetPreviewCommand
		{
			get
			{
				return base.GetValue<ViewCommand>(ShowSowCareerSheetPreviewCommandProperty);
			}
		}

		private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingWeaningModule> e)
		{
			// Runs only if at least one selected row has a sow. Rows without one are skipped, and
			// two rows with the same sow pass its id twice.
			if (!e.EntityView.CurrentItems.IsNullOrEmpty<BreedingFarrowingWeaningView>() && e.EntityView.CurrentItems.SelectedItems.Any((BreedingFarrowingWeaningView item) => item.Sow != null))
			{
				e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowCareerSheet, (from item in e.EntityView.CurrentItems.SelectedItems
				where item.Sow != null
				select item.Sow.Id).ToList<Guid>(), null, true, false));
			}
		}


        public ViewCommand PigletsMortalitiesCommand
        {
            get
            {
                return base.GetValue<ViewCommand>(PigletsMortalitiesCommandProperty);
            }
        }

        /// <summary>
        /// Does nothing without a current row or when dead-piglet input is off; a null preference
        /// counts as off.
        /// </summary>
        private static void PigletsMortalitiesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingWeaningModule> e)
        {
            if (e.EntityView.CurrentItems.CurrentItem != null)
            {
                if (e.EntityView.PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault())
                {
                    PigletMortalityValues.PigletMortalityValuesParameter pigletMortalityValuesParameter = new PigletMortalityValues.PigletMortalityValuesParameter();
                    pigletMortalityValuesParameter.Context = e.EntityView;
                    // Only mortality entries with a number are handed to the dialog.
                    pigletMortalityValuesParameter.PigletMortalityValues = (from item in e.EntityView.CurrentItems.CurrentItem.PigletMortalityValues
                                                                            select item.UpdatingEntity into item
                                                                            where item.Number.HasValue
                                                                            select item).ToList<PigletMortalityValues.PigletMortalityValue>();
                    pigletMortalityValuesParameter.SaveHandler = new Func<List<PigletMortalityValues.PigletMortalityValue>, BusinessResult>(e.EntityView.SavePigletMortalityValues);
                    // The dialog's starting date falls back to `FarrowingDateInit` when the row
                    // has no farrowing date yet.
                    pigletMortalityValuesParameter.PigletMortalityValueDateInit = (e.EntityView.CurrentItems.CurrentItem.FarrowingDate ?? e.EntityView.CurrentItems.CurrentItem.FarrowingDateInit);
                    pigletMortalityValuesParameter.IntervalDateMin = e.EntityView.CurrentItems.CurrentItem.FarrowingDate;
                    if (e.EntityView.CurrentItems.CurrentItem.WeaningDate != null)
                    {
                        pigletMortalityValuesParameter.IntervalDateMax = e.EntityView.CurrentItems.CurrentItem.WeaningDate;
                    }
                    else
                    {
						// Without a weaning date, the upper bound is the farrowing date plus
						// `WeaningPigletsAgeMax` days. For example, a maximum of 35 gives
						// farrowing day + 35, and an unset maximum gives the farrowing day itself.
						// There is no bound when the farrowing date is missing too.
						pigletMortalityValuesParameter.IntervalDateMax =
							pigletMortalityValuesParameter.IntervalDateMin.HasValue
								? pigletMortalityValuesParameter.IntervalDateMin.Value.AddDays(BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault())
								: (DateTime?)null;
                    }
                    // The message is formatted with the upper bound computed above.
                    pigletMortalityValuesParameter.IntervalDateErrorMessage = ApplicationResources.Instance.GetString("Core.Breeding.PigletMortalityValues.Errors.PigletMortalityDateBetweenFarrowingDateAndWeaningDateMax", new object[]
					{
						pigletMortalityValuesParameter.IntervalDateMax
					});
                    pigletMortalityValuesParameter.HandlerEventKind = BreedingEventKind.Weaning;
                    pigletMortalityValuesParameter.ProductionUnitId = e.EntityView.CurrentNavigationContext.ProductionUnitId.Value;
                    pigletMortalityValuesParameter.LivebornNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.LivebornNumber;
                    pigletMortalityValuesParameter.AdoptedNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.AdoptedNumber;
                    pigletMortalityValuesParameter.RemovedNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.RemovedNumber;
                    pigletMortalityValuesParameter.FarrowingDate = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.FarrowingDate;
                    // The state flag is set only while the dialog is open, and `finally` clears it
                    // even on failure.
                    e.EntityView.States.Include(_isOpenInputPigletMortaliesForm);
                    try
                    {
                        PigletMortalityValues.InputPigletMortalityValuesFormProxy.Instance.ShowDialog(false, new object[]
						{
							pigletMortalityValuesParameter
						});
                    }
                    finally
                    {
                        e.EntityView.States.Exclude(_isOpenInputPigletMortaliesForm);
                    }
                }
            }
        }

        /// <summary>
        /// Called by the mortality dialog through `SaveHandler`. It only ever raises the row's dead
        /// count, never lowers it, and returns an empty result.
        /// </summary>
        private BusinessResult SavePigletMortalityValues(List<PigletMortalityValues.PigletMortalityValue> pigletMortalityValues)
        {
            BusinessResult result = new BusinessResult();
            if (base.CurrentItems.CurrentItem != null)
            {
                if (base.CurrentItems.CurrentItem.FarrowingDate != null)
                {
                    // Sum over nullable ints skips nulls and gives 0, never null, for an empty
                    // list, so an empty list never raises the dead count.
                    int? mortalityNumber = pigletMortalityValues.Sum((PigletMortalityValues.PigletMortalityValue item) => item.Number);
                    if (mortalityNumber.HasValue)
                    {
                        int? deadNumber = base.CurrentItems.CurrentItem.DeadNumber;
                        // A null dead count compares false, so it is not filled in. A count of 2
                        // against a sum of 5 becomes 5, while 6 against 5 stays 6.
                        if (deadNumber < mortalityNumber)
                        {
                            // `BeginEdit` puts the row into edit mode before the dead count is
                            // overwritten.
                            base.CurrentItems.CurrentItem.BeginEdit();
                            base.CurrentItems.CurrentItem.DeadNumber = mortalityNumber;
                        }
                    }
                }
            }
            // The entries are stored even when the row has no farrowing date, in which case the
            // dead count is not checked.
            base.CurrentItems.CurrentItem.PigletMortalityValues.SetValues(pigletMortalityValues, true);
            return result;
        }

        public SowToFarrowParams SowToFarrowParamsDefaultValue
		{
			get;
			set;
		}

		public ViewCommand SowsToFarrowCommand
		{
			get
			{
				return base.GetValue<ViewCommand>(SowsToFarrowCommandProperty);
			}
		}

		/// <summary>
		/// Like the default-value command, this requires `SaveExecutedDefault` to succeed before
		/// the sow list preloaded with sows to farrow is shown.
		/// </summary>
		private static void SowsToFarrowCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingWeaningModule> e)
		{
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				InputBreedingFarrowingWeaningModule.ShowListSows(e.EntityView, InputBreedingFarrowingWeaningModule.PreloadKind.SowsToFarrow);
			}
		}

		/// <summary>
		/// Read from the registered command property like the other commands.
		/// </summary>
		public ViewCommand SowsBatchCommand
		{
			get
			{
				return base.GetValue<ViewCommand>(SowsBatchCommandProperty);
			}
		}
	}
}
