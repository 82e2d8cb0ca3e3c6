/*
 * Supplies a combined farrowing-and-weaning input list with aggregate figures computed from the
 * list's data totals, and with handlers that react to lookup additions, row edits and sow
 * selection. Each computed property reads named sums from CurrentItems.DataTotal, and its DependOn
 * attributes tie it to those sums. Lookup "added" notifications call BeginEdit and then write the
 * new entity's Id into the current row or into its current sub-value. A sow change is validated in
 * SowIdProperty_Changing. SowIdProperty_Changed then fills parity, sows groups, localizations and
 * ToCull, with the assignments after the groups wrapped between States.Include and States.Exclude
 * of _changeRegisterNo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik;
using Lanlavik.Collections;
using Lanlavik.Data;
using Lanlavik.Data.Totalization;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    public partial class InputBreedingFarrowingWeaningModule : POInputListModule<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView>
    {
        #region Public properties

		/// <summary>
		/// Average weight per weaned piglet, computed as the weaned total weight sum divided by the
		/// weaned count sum; for example, 60 over 10 piglets gives 6. It returns 0 when there are
		/// no items, no totals, or a missing or zero count, because a null total compared with 0M
		/// is false, so the division only runs with a positive divisor.
		/// </summary>
		[DependOn("CurrentItems.DataTotal.WeanedTotalWeightSum")]
		[DependOn("CurrentItems.DataTotal.WeanedByNumberSum")]
		public decimal WeanedAverageWeightAverage
		{
			get
			{
				if (CurrentItems != null && CurrentItems.HasDataTotal)
				{
					if (CurrentItems.DataTotal.GetTotal("WeanedByNumberSum") > 0M)
					{
						return CurrentItems.DataTotal.GetTotal("WeanedTotalWeightSum").GetValueOrDefault() / CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").Value;
					}
				}

				return 0;
			}
		}

		/// <summary>
		/// Average piglet age: the piglet age sum divided by the weaned count sum, so 210 over 10
		/// weaned piglets gives 21. It falls back to 0 under the same conditions as the weight
		/// average.
		/// </summary>
		[DependOn("CurrentItems.DataTotal.TotalPigletsAgeSum")]
		[DependOn("CurrentItems.DataTotal.WeanedByNumberSum")]
		public decimal PigletsAgeAverage
		{
			get
			{
				if (CurrentItems != null && CurrentItems.HasDataTotal)
				{
					if (CurrentItems.DataTotal.GetTotal("WeanedByNumberSum") > 0M)
					{
						return CurrentItems.DataTotal.GetTotal("TotalPigletsAgeSum").GetValueOrDefault() / CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").Value;
					}
				}

				return 0;
			}
		}

		/// <summary>
		/// Litter balance for the whole list, worked out by
		/// BreedingWeaningRule.CalculateBalanceStandardWeaning from six totals. Each total is read
		/// with a missing value as 0 and cast to int, which drops any fractional part. Without
		/// totals the balance is 0.
		/// </summary>
		[DependOn("CurrentItems.DataTotal.LivebornNumberSum")]
		[DependOn("CurrentItems.DataTotal.DeadNumberSum")]
		[DependOn("CurrentItems.DataTotal.AdoptedNumberSum")]
		[DependOn("CurrentItems.DataTotal.RemovedNumberSum")]
		[DependOn("CurrentItems.DataTotal.WeanedByNumberSum")]
		[DependOn("CurrentItems.DataTotal.PartialWeanedByNumberSum")]
		public int Balance
		{
			get
			{
				if (CurrentItems != null && CurrentItems.HasDataTotal)
				{
					return BreedingWeaningRule.CalculateBalanceStandardWeaning((int)CurrentItems.DataTotal.GetTotal("LivebornNumberSum").GetValueOrDefault(), (int)CurrentItems.DataTotal.GetTotal("DeadNumberSum").GetValueOrDefault(), (int)CurrentItems.DataTotal.GetTotal("AdoptedNumberSum").GetValueOrDefault(), (int)CurrentItems.DataTotal.GetTotal("RemovedNumberSum").GetValueOrDefault(), (int)CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").GetValueOrDefault(), (int)CurrentItems.DataTotal.GetTotal("PartialWeanedByNumberSum").GetValueOrDefault());
				}
				return 0;
			}
		}
        #endregion

        #region Events management

        /// <summary>
        /// After a piglet mortality is created from its lookup, its Id goes into the current
        /// mortality value of the current row. Nothing happens when there is no current row, the
        /// values list is empty, or no value is current.
        /// </summary>
        private void AddPigletMortality_Notified(object sender, UINotifierAddedEventArgs<PigletMortality> e)
		{
			if (CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.PigletMortalityValues.IsNullOrEmpty())
			{
				if (CurrentItems.CurrentItem.PigletMortalityValues.CurrentItem != null)
				{
					CurrentItems.CurrentItem.PigletMortalityValues.CurrentItem.BeginEdit();
					CurrentItems.CurrentItem.PigletMortalityValues.CurrentItem.PigletMortalityId = e.Value.Id;
				}
			}
		}

		/// <summary>
		/// Routes a newly added remark by concept: piglet remarks, farrowing-stage remarks and
		/// weaning-stage remarks each go to their own remark list; any other combination is
		/// ignored. Both the remark Id and its Kind are copied. The handler does nothing while the
		/// default-value form state is active or when no property raised the notification.
		/// </summary>
		private void AddRemark_Notified(object sender, UINotifierAddedEventArgs<Lanlavik.Porc.Core.Common.Remarks.Remark> e)
		{
			if (!States.IsActive(_isOpenDefaultValueForm) && e.PropertyCaller != null && CurrentItems.CurrentItem != null)
			{
				if (e.Value.ConceptKind == RemarkConceptKind.Piglet)
				{
					CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem.BeginEdit();
					CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
					CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
				}
				else if (e.Value.ConceptKind == RemarkConceptKind.BreedingStage && e.Value.SubConceptKind == RemarkSubConceptKind.Farrowing)
				{
					CurrentItems.CurrentItem.FarrowingRemarkValues.Values.CurrentItem.BeginEdit();
					CurrentItems.CurrentItem.FarrowingRemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
					CurrentItems.CurrentItem.FarrowingRemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
				}
				else if (e.Value.ConceptKind == RemarkConceptKind.BreedingStage && e.Value.SubConceptKind == RemarkSubConceptKind.Weaning)
				{
					CurrentItems.CurrentItem.WeaningRemarkValues.Values.CurrentItem.BeginEdit();
					CurrentItems.CurrentItem.WeaningRemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
					CurrentItems.CurrentItem.WeaningRemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
				}
			}
		}

		/// <summary>
		/// Only employee or holder thirds are taken. PropertyCaller decides whether the farrowing
		/// operator or the weaning operator receives the Id; a third added from any other property
		/// is ignored.
		/// </summary>
		private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
		{
			if (!States.IsActive(_isOpenDefaultValueForm) && CurrentItems.CurrentItem != null)
			{
				if (e.Value.ThirdType == ThirdType.Employee || e.Value.ThirdType == ThirdType.Holder)
				{
					if (e.PropertyCaller == InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.FarrowingOperatorIdProperty)
					{
						CurrentItems.CurrentItem.BeginEdit();
						CurrentItems.CurrentItem.FarrowingOperatorId = e.Value.Id;
					}
					else if (e.PropertyCaller == InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.WeaningOperatorIdProperty)
					{
						CurrentItems.CurrentItem.BeginEdit();
						CurrentItems.CurrentItem.WeaningOperatorId = e.Value.Id;
					}
				}
			}
		}

		/// <summary>
		/// Sows group lookups offer active groups only.
		/// </summary>
		private static void SowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
		{
			e.Params.IsActive = true;
		}

		/// <summary>
		/// Third lookups are limited to the current farm's visible employees and holders, the same
		/// types AddThird_Notified accepts. FarmId must have a value here, since reading Value on
		/// an empty Nullable throws.
		/// </summary>
		private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
			e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.Employee, ThirdType.Holder };
			e.Params.OnlyVisible = true;
			e.Params.ShowSiteNumber = false;
			e.Params.ShowFirstName = true;
		}

		/// <summary>
		/// Before an existing row (one neither being added nor just added) is edited, its sow is
		/// checked again against other uses. On failure every violation message is shown and the
		/// event is marked handled.
		/// </summary>
		private void BreedingFarrowingWeaningViewInstance_PreviewEdit(object sender, EntityInstancePropertyBaseEventArgs<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView> e)
		{
			if (!e.EntityView.IsAdding && !e.EntityView.IsAdded)
			{
				var result = CheckSowAllreadyUsed(e.EntityView, e.EntityView.SowId);

				if (!result.IsSuccess)
				{
					DialogBox.ShowInformation(result.GetAllViolationMessages());
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// A non-empty proposed sow is checked before it is accepted, and the business result is
		/// recorded on the row view through CheckBusinessResult.
		/// </summary>
		private void SowIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, Guid> e)
		{
			if (!e.ProposedValue.IsNullOrEmpty())
			{
				e.EntityView.CheckBusinessResult(this.CheckSowAllreadyUsed(e.EntityView, e.ProposedValue)); 
			}
		}

		/// <summary>
		/// Once a sow is chosen, the row is prefilled from that sow; an empty value leaves the row
		/// untouched.
		/// </summary>
		private void SowIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, Guid> e)
		{
			if (!e.CurrentValue.IsNullOrEmpty())
			{
				var sow = e.EntityView.Sow;
				// The last event of the last parity and the latest suckling date are the inputs
				// for the new-parity calculation.
				var lastEvent = BreedingFarrowingRule.GetLastEventLastParity(sow.Events);
				var lastSuckling = sow.Events.Where(item => item.Kind == BreedingEventKind.Suckling).OrderByDescending(item => item.EventDate).FirstOrDefault();
				// The presence in the current production unit supplies the entry parity.
				var presence = BreederRule.GetPresence(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, sow.Presences);
				int currentParity;

				// Both branches use the same call and differ only in whether a last event exists.
				// The covering/abortion interval preference falls back to 0 when it is not set.
				if (lastEvent != null)
				{
					currentParity = SowRule.CalculateNewParity(presence.EntryParity, lastEvent.Kind, lastEvent.Nature, lastEvent.EventDate, lastEvent.Parity, BreedingEventKind.Farrowing, lastSuckling != null ? (DateTime?)lastSuckling.EventDate : null, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringAbortionNewParityIntervalMin ?? 0);
				}
				else
				{
					currentParity = SowRule.CalculateNewParity(presence.EntryParity, null, null, null, null, BreedingEventKind.Farrowing, lastSuckling != null ? (DateTime?)lastSuckling.EventDate : null, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringAbortionNewParityIntervalMin ?? 0);
				}

				// The result is raised to at least 1, so a farrowing row never gets parity 0, even
				// for a sow with no history.
				if (currentParity == 0)
				{
					currentParity = 1;
				}

				e.EntityView.SetValueWithoutEdit(InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.ParityProperty, currentParity);

				// Groups are cleared first so that those of a previously selected sow do not
				// remain. Default input groups take priority over the sow's own groups.
				e.EntityView.SowsGroupIds.Clear();
				if (InputDefaultValue.SowsGroupIds.Any())
				{
					foreach (Guid SowsGroupId in InputDefaultValue.SowsGroupIds)
					{
						e.EntityView.SowsGroupIds.Add(SowsGroupId);
					}
				}
				else if (e.EntityView.Sow.SowsGroupIds.Any())
				{
					foreach (Guid item in e.EntityView.Sow.SowsGroupIds)
					{
						e.EntityView.SowsGroupIds.Add(item);
					}
				}
				// The localization and ToCull assignments below run while _changeRegisterNo is
				// active, and the state is removed after ToCull is copied.
				States.Include(_changeRegisterNo);
				// The farrowing localization is reset, then taken from the defaults. Failing that,
				// the sow's current localization is loaded and used only if the load succeeds and
				// its sub-stage type is compatible with a farrowing.
				e.EntityView.FarrowingLocalizationId = null;
				if (!InputDefaultValue.FarrowingLocalizationId.IsNullOrEmpty())
				{
					e.EntityView.FarrowingLocalizationId = InputDefaultValue.FarrowingLocalizationId;
				}
				else if (!e.EntityView.Sow.LocalizationId.IsNullOrEmpty())
				{
					var dataProvider = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description);
					var localizationBr = dataProvider.LoadLocalization(e.EntityView.Sow.LocalizationId.Value);
					if (e.EntityView.CheckBusinessResult(localizationBr) && LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Farrowing, localizationBr.Value.SubStageType))
					{
						e.EntityView.FarrowingLocalizationId = e.EntityView.Sow.LocalizationId;
					}
				}

				// The same order applies to the weaning localization: it is reset, then taken from
				// the defaults or from the sow's localization, which is loaded again and checked
				// for compatibility with a weaning.
				e.EntityView.WeaningLocalizationId = null;
				if (!InputDefaultValue.WeaningLocalizationId.IsNullOrEmpty())
				{
					e.EntityView.WeaningLocalizationId = InputDefaultValue.WeaningLocalizationId;
				}
				else if (!e.EntityView.Sow.LocalizationId.IsNullOrEmpty())
				{
					var dataProvider = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description);
					var localizationBr = dataProvider.LoadLocalization(e.EntityView.Sow.LocalizationId.Value);
					if (e.EntityView.CheckBusinessResult(localizationBr) && LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Weaning, localizationBr.Value.SubStageType))
					{
						e.EntityView.WeaningLocalizationId = e.EntityView.Sow.LocalizationId;
					}
				}
                // The cull flag is copied from the sow as it stands.
                e.EntityView.ToCull = e.EntityView.Sow.ToCull;
				States.Exclude(_changeRegisterNo);
			}
		}

        #endregion
    }
}
