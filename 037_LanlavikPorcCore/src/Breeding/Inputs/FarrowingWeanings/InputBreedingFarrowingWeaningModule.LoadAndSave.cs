/*
 * Loads, checks and saves combined farrowing-and-weaning records for the current production unit,
 * and builds the confirmation texts shown before deleting them. Load calls the farrowing-weaning
 * service only when a date or batch filter is set. It caches each returned sow, then fills each
 * record's farrowing, weaning and piglet remark values from three previewed remark loads. Save
 * checks each added record against its sow's events and batch schedules, then checks batches for
 * added or modified rows that have a farrowing date. Only when all checks pass does it call the
 * service, recache returned sows, refresh the views and start a statistics update.
 * Preference-derived properties name BreedingPreferenceContextChanged in DependOn, and the setter
 * of BreedingPreferenceContext toggles that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
	public partial class InputBreedingFarrowingWeaningModule : POInputListModule<BreedingFarrowingWeaning, BreedingFarrowingWeaningView>
	{
		protected override BusinessResult<IList<BreedingFarrowingWeaning>> Load()
		{
			Wait.ShowWaitStatus();
			BusinessResult<IList<BreedingFarrowingWeaning>> businessResult = new BusinessResult<IList<BreedingFarrowingWeaning>>();
			// The service is called only when at least one filter bound is set: a from date, a to
			// date or a non-empty batch. With none of them the else branch returns an empty list,
			// so an unfiltered grid shows no rows rather than the whole unit.
			if (FilterModule.CurrentItem.DateFrom.HasValue || FilterModule.CurrentItem.DateTo.HasValue || !GuidHelper.IsNullOrEmpty(FilterModule.CurrentItem.BatchId))
			{
				BusinessResult<BreedingFarrowingWeaningLoaded> rs = ServiceProviderHelper<IBreedingFarrowingWeaningService>.Instance.LoadFarrowingWeanings(this.CurrentNavigationContext.ProductionUnitId.Value, FilterModule.CurrentEntity);
				businessResult.Merge(rs);
				// Failures from the service result are merged first. The records are taken only
				// when the merged result is still a success and the response value is non-null.
				if (businessResult.IsSuccess && rs.Value != null)
				{
					businessResult.Value = rs.Value.FarrowingWeanings;
					// Remark completion runs only when the response holds at least one sow.
					// Records returned with no sows keep their remark collections as the service
					// sent them.
					if (!rs.Value.Sows.IsNullOrEmpty<FarrowingWeaningSow>())
					{
						foreach (FarrowingWeaningSow sow in rs.Value.Sows)
						{
							// Each sow is cached under the current production unit. Save and
							// EntityToText later read sows through LoadSow on the same provider.
							base.InstanceFor<FarrowingWeaningSowDataProvider>(FarrowingWeaningSowDataProvider.Description).AddToCache(this.CurrentNavigationContext.ProductionUnitId.Value, sow);
						}
						// Three previewed remark sets are loaded in this order:
						// farrowing/farrowing, farrowing/weaning, then piglet/farrowing. Each set
						// completes one remark collection on every record. Each step runs only if
						// the merged result is still a success, so one failed load skips the loads
						// after it.
						BusinessResult<List<PreviewedRemarkValue>> remarkValuesPreviewed = base.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Farrowing, RemarkSubConceptKind.Farrowing);
						businessResult.Merge(remarkValuesPreviewed);
						if (businessResult.IsSuccess)
						{
							foreach (BreedingFarrowingWeaning farrowingWeaning in businessResult.Value)
							{
								RemarkValuesView.CompleteRemarkValues(farrowingWeaning.FarrowingRemarkValues, remarkValuesPreviewed.Value);
							}
							remarkValuesPreviewed = base.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Farrowing, RemarkSubConceptKind.Weaning);
							businessResult.Merge(remarkValuesPreviewed);
							if (businessResult.IsSuccess)
							{
								foreach (BreedingFarrowingWeaning farrowingWeaning in businessResult.Value)
								{
									RemarkValuesView.CompleteRemarkValues(farrowingWeaning.WeaningRemarkValues, remarkValuesPreviewed.Value);
								}
								remarkValuesPreviewed = base.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.Farrowing);
								businessResult.Merge(remarkValuesPreviewed);
								if (businessResult.IsSuccess)
								{
									foreach (BreedingFarrowingWeaning farrowingWeaning in businessResult.Value)
									{
										RemarkValuesView.CompleteRemarkValues(farrowingWeaning.PigletsRemarkValues, remarkValuesPreviewed.Value);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				businessResult.Value = new List<BreedingFarrowingWeaning>();
			}
			return businessResult;
		}

		protected override void AfterLoad()
		{
			base.AfterLoad();
			// Totals are initialised after the base post-load step, from the items now held in
			// CurrentItems.
			base.CurrentItems.DataTotal.InitTotals(base.CurrentItems);
		}

		protected override BusinessResult<IList<BreedingFarrowingWeaning>> Save(IList<BreedingFarrowingWeaning> addedEntities, IList<BreedingFarrowingWeaning> updatedEntities, IList<BreedingFarrowingWeaning> deletedEntities)
		{
			// Only addedEntities is checked here. A null list throws before any check or service
			// call is made.
			if (addedEntities == null)
			{
				throw new ArgumentNullException("addedEntities");
			}
			BusinessResult<IList<BreedingFarrowingWeaning>> businessResult = new BusinessResult<IList<BreedingFarrowingWeaning>>();
			if (businessResult.IsSuccess)
			{
				foreach (BreedingFarrowingWeaning addedEntity in addedEntities)
				{
					// The sow for each added record comes from the provider's cache through
					// CloneableManager.DeepCopy, and that copy is what the rule check receives.
					FarrowingWeaningSow farrowingWeaningSow = CloneableManager.DeepCopy<FarrowingWeaningSow>(base.InstanceFor<FarrowingWeaningSowDataProvider>(FarrowingWeaningSowDataProvider.Description).LoadSow(this.CurrentNavigationContext.ProductionUnitId.Value, addedEntity.SowId));
					Dictionary<Guid, BatchSchedule> schedules = new Dictionary<Guid, BatchSchedule>();
					// Schedules are needed for every production unit the sow has events in, plus
					// the current unit. For example, events in units A and B with current unit C
					// give three schedule loads, keyed A, B and C.
					List<Guid> productionUnitIds = (from item in farrowingWeaningSow.Events
					select item.ProductionUnitId).Distinct<Guid>().ToList<Guid>();
					if (!productionUnitIds.Contains(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault()))
					{
						productionUnitIds.Add(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
					}
					foreach (Guid productionUnitId in productionUnitIds)
					{
						BusinessResult<BatchSchedule> batchScheduleResult = base.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);
						businessResult.Merge(batchScheduleResult);
						// A failed schedule load still marks the save as failed through the merge
						// above. A failed or empty result adds no entry, so the rule check gets no
						// schedule for that unit.
						if (batchScheduleResult.IsSuccess && batchScheduleResult.Value != null)
						{
							schedules.Add(productionUnitId, batchScheduleResult.Value);
						}
					}
					// Rule errors are merged rather than returned at once. Every added record is
					// checked and all of its errors are collected before the service save is
					// skipped.
					businessResult.Merge(BreedingFarrowingWeaningRule.Check(addedEntity, farrowingWeaningSow, this.CurrentNavigationContext.ProductionUnitId.Value, this.PreferenceInputProductionUnit, this.BreedingPreferenceContext.PreferenceLimit, this.PreferenceAverageValue, schedules, false));
				}
				// This batch check walks all current views flagged as added or modified, not just
				// addedEntities. Rows without a farrowing date are skipped.
				foreach (BreedingFarrowingWeaningView view in base.CurrentItems)
				{
					if (view.IsAdded || view.IsModified)
					{
						DateTime? farrowingDate = view.FarrowingDate;
						if (farrowingDate.HasValue)
						{
							// When GetFertilizeCovering returns an event, its date becomes
							// CoveringDate and its batch becomes PreviousBatchId. When it returns
							// null, both stay null. In both branches Kind is Weaning and Nature is
							// Effective.
							BreedingEvent fertilizeCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(view.UpdatingEntity, view.Sow);
							BatchBreedingEventParams batchEventParams;
							if (fertilizeCovering == null)
							{
								batchEventParams = new BatchBreedingEventParams
								{
									Id = view.FarrowingId,
									Kind = BreedingEventKind.Weaning,
									Nature = BreedingEventNature.Effective,
									BatchId = view.BatchId,
									CoveringDate = null,
									FarrowingDate = view.FarrowingDate,
									WeaningDate = view.WeaningDate,
									PreviousBatchId = null
								};
							}
							else
							{
								batchEventParams = new BatchBreedingEventParams
								{
									Id = view.FarrowingId,
									Kind = BreedingEventKind.Weaning,
									Nature = BreedingEventNature.Effective,
									BatchId = view.BatchId,
									CoveringDate = fertilizeCovering.EventDate,
									FarrowingDate = view.FarrowingDate,
									WeaningDate = view.WeaningDate,
									PreviousBatchId = fertilizeCovering.BatchId
								};
							}
							List<BatchBreedingEventParams> batchEventParamsList = new List<BatchBreedingEventParams>
							{
								batchEventParams
							};
							// The batch check sends one parameter set per row. Its violations are
							// merged through MergeViolationsOnProperty, keyed on the row's BatchId
							// property.
							BusinessResult<List<Guid>> violations = base.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).CheckBatches(UserContext.Current.Specification.Id, this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), batchEventParamsList);
							businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid?>(() => view.BatchId, violations));
						}
					}
				}
			}
			// The service save runs only when every rule, schedule and batch check above
			// succeeded.
			if (businessResult.IsSuccess)
			{
				// Deleted records are sent as a map from farrowing id to weaning id. Two deleted
				// records sharing a FarrowingId would make Add throw.
				Dictionary<Guid, Guid> deletedIds = new Dictionary<Guid, Guid>();
				foreach (BreedingFarrowingWeaning deletedEntity in deletedEntities)
				{
					deletedIds.Add(deletedEntity.FarrowingId, deletedEntity.WeaningId);
				}
				BusinessResult<BreedingFarrowingWeaningSaved> brSave = ServiceProviderHelper<IBreedingFarrowingWeaningService>.Instance.SaveFarrowingWeanings(UserContext.Current.Specification.Id, this.CurrentNavigationContext.FarmId.Value, this.CurrentNavigationContext.ProductionUnitId.Value, addedEntities.ToList<BreedingFarrowingWeaning>(), updatedEntities.ToList<BreedingFarrowingWeaning>(), deletedIds);
				businessResult.Merge(brSave);
				if (businessResult.IsSuccess && brSave.Value != null)
				{
					// The returned value is the set of deleted records the service reported as not
					// deleted, matched on either id. For example, if NotDeletedIds holds only one
					// record's weaning id, that record alone is returned.
					businessResult.Value = (from entity in deletedEntities
					where brSave.Value.NotDeletedIds.Contains(entity.FarrowingId) || brSave.Value.NotDeletedIds.Contains(entity.WeaningId)
					select entity).ToList<BreedingFarrowingWeaning>();
					// Sows returned by the save replace the cached ones, and every current view is
					// then refreshed.
					foreach (FarrowingWeaningSow sow in brSave.Value.Sows)
					{
						base.InstanceFor<FarrowingWeaningSowDataProvider>(FarrowingWeaningSowDataProvider.Description).AddToCache(this.CurrentNavigationContext.ProductionUnitId.Value, sow);
					}
					foreach (BreedingFarrowingWeaningView view in base.CurrentItems)
					{
						view.Refresh();
					}
				}
			}
			if (businessResult.IsSuccess)
			{
				// The statistics update runs only after a successful save. Its return value is not
				// used, so it has no effect on the returned result.
				base.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).UpdateStatisticsAsync(this.CurrentNavigationContext.ProductionUnitId.Value);
			}
			return businessResult;
		}

		/// <summary>
		/// Each of these four getters returns the localised string for one not-deleted case, read
		/// from ApplicationResources.
		/// </summary>
		protected override string GetNotDeleteOneMessageResourceId
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.NotDeletedOne");
			}
		}

		protected override string GetNotDeleteLimited1MessageResourceId
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.NotDeletedLimited1");
			}
		}

		protected override string GetNotDeleteLimited2MessageResourceId
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.NotDeletedLimited2");
			}
		}

		protected override string GetNotDeleteMoreMessageResourceId
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.NotDeletedMore");
			}
		}

		/// <summary>
		/// Builds the confirmation text for deleting several rows: the base message carrying the
		/// row count, plus one warning for each condition that any row meets. If no condition
		/// applies, it returns an empty string rather than the base message. For example, three
		/// plain rows give an empty string, but one row with two tattooed females adds the
		/// tattooing warning after the count message.
		/// </summary>
		protected override string GetDeleteManyItemsRequestMessageResourceId(IEnumerable<BreedingFarrowingWeaningView> views)
		{
			bool hasWarning = false;
			string message = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.ManyItemsRequestMessage", new object[]
			{
				views.Count<BreedingFarrowingWeaningView>()
			});
			// An event counts as a mid-cycle covering when it is a fertilize or covering event
			// dated strictly after the farrowing day and on or before the weaning day. Dates are
			// compared by day only.
			if (views.Any((BreedingFarrowingWeaningView item) => item.Sow != null && item.Sow.Events.Any((BreedingEvent breedingEvent) => DateHelper.IsGreaterThan(breedingEvent.EventDate.Value, item.FarrowingDate, DateComparisonType.Day) && DateHelper.IsLessThanOrEqualTo(breedingEvent.EventDate, item.WeaningDate, DateComparisonType.Day) && (breedingEvent.Kind == BreedingEventKind.Fertilize || breedingEvent.Kind == BreedingEventKind.Covering))))
			{
				hasWarning = true;
				message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessageMidCycleCovering");
			}
			// The sum of nullable counts is null if any count is null, and GetValueOrDefault then
			// gives 0. So 2 + null + 1 counts as no tattooing.
			if (views.Any((BreedingFarrowingWeaningView item) => (item.FemalesTattooingNumber + item.MalesTattooingNumber + item.StillbornsTattooingNumber).GetValueOrDefault() > 0))
			{
				hasWarning = true;
				message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessageManyTattooing");
			}
			if (views.Any((BreedingFarrowingWeaningView item) => item.MaxPigletHealthTreatmentDate.HasValue || item.MinPigletHealthTreatmentDate.HasValue))
			{
				hasWarning = true;
				message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessageManyPigletTreatment");
			}
			if (!hasWarning)
			{
				return string.Empty;
			}
			return message;
		}

		/// <summary>
		/// Applies the same three conditions to a single row, using the single-row resource keys
		/// for tattooing and treatment. A null view throws, and a row meeting no condition gives an
		/// empty string.
		/// </summary>
		protected override string GetDeleteRequestMessageResourceId(BreedingFarrowingWeaningView view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
			bool hasWarning = false;
			string message = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessage");
			if (view.Sow != null && view.Sow.Events.Any((BreedingEvent item) => DateHelper.IsGreaterThan(item.EventDate.Value, view.FarrowingDate, DateComparisonType.Day) && DateHelper.IsLessThanOrEqualTo(item.EventDate, view.WeaningDate, DateComparisonType.Day) && (item.Kind == BreedingEventKind.Fertilize || item.Kind == BreedingEventKind.Covering)))
			{
				hasWarning = true;
				message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessageMidCycleCovering");
			}
			if ((view.FemalesTattooingNumber + view.MalesTattooingNumber + view.StillbornsTattooingNumber).GetValueOrDefault() > 0)
			{
				hasWarning = true;
				message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessageTattooing");
			}
			if (view.MaxPigletHealthTreatmentDate.HasValue || view.MinPigletHealthTreatmentDate.HasValue)
			{
				hasWarning = true;
				message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessagePigletTreatment");
			}
			if (!hasWarning)
			{
				return string.Empty;
			}
			return message;
		}

		/// <summary>
		/// Describes a record by its sow's register number and its farrowing date, formatted
		/// through a resource string. It returns an empty string when LoadSow finds no sow.
		/// </summary>
		protected override string EntityToText(BreedingFarrowingWeaning entity)
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}
			FarrowingWeaningSow farrowingWeaningSow = base.InstanceFor<FarrowingWeaningSowDataProvider>(FarrowingWeaningSowDataProvider.Description).LoadSow(this.CurrentNavigationContext.ProductionUnitId.Value, entity.SowId);
			if (farrowingWeaningSow != null)
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.NotDeleted", new object[]
				{
					farrowingWeaningSow.RegisterNo,
					entity.FarrowingDate.Value
				});
			}
			return string.Empty;
		}

		/// <summary>
		/// The setter stores the context and raises PropertyChanged. It then flips
		/// BreedingPreferenceContextChanged instead of setting it to true, so every assignment
		/// changes the flag named in the DependOn attributes below, even when it was already true.
		/// </summary>
		public BreedingPreferenceContext BreedingPreferenceContext
		{
			get
			{
				return base.GetValue<BreedingPreferenceContext>(_breedingPreferenceContextProperty);
			}
			set
			{
				base.SetValue<BreedingPreferenceContext>(_breedingPreferenceContextProperty, value);
				base.RaisePropertyChanged("BreedingPreferenceContext");
				this.BreedingPreferenceContextChanged = !this.BreedingPreferenceContextChanged;
			}
		}

		public bool BreedingPreferenceContextChanged
		{
			get
			{
				return base.GetValue<bool>(InputBreedingFarrowingWeaningModule.BreedingPreferenceContextChangedProperty);
			}
			set
			{
				base.SetValue<bool>(InputBreedingFarrowingWeaningModule.BreedingPreferenceContextChangedProperty, value);
			}
		}

		private static void _breedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingFarrowingWeaning>, InputBreedingFarrowingWeaningModule, BreedingPreferenceContext> e)
		{
			// Resets the module's preference context to the default context, whatever value the
			// event carried.
			e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
		}

		[DependOn("ProductionUnitChanged"), DependOn("BreedingPreferenceContextChanged")]
		public PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			get
			{
				// This property and the two preference properties after it are read from the
				// current preference context, for the current production unit.
				return this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

		[DependOn("BreedingPreferenceContextChanged"), DependOn("ProductionUnitChanged")]
		public PreferenceBatchesManagement PreferenceBatchesManagement
		{
			get
			{
				return this.BreedingPreferenceContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

		[DependOn("BreedingPreferenceContextChanged"), DependOn("ProductionUnitChanged")]
		public PreferenceAverageValue PreferenceAverageValue
		{
			get
			{
				return this.BreedingPreferenceContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

		[DependOn("BreedingPreferenceContextChanged"), DependOn("ProductionUnitChanged")]
		public RightType BatchRightType
		{
			get
			{
				// Maps a non-zero batches management mode to visibility true, so mode 0 gives the
				// right type for hidden batch fields.
				return RightTypeHelper.VisibilityToRightType(this.PreferenceBatchesManagement.BatchesManagementMode != 0);
			}
		}
	}
}
