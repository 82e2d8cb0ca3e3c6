/*
 * Typed view over the localization follow-up filter, which holds a production unit, a date range,
 * selected localization ids and a grouping kind. The static constructor attaches two handlers once
 * for the whole type. One validates the entity being edited through LocalizationFollowUpRule and
 * reports the outcome with CheckBusinessResult. The other fills the hierarchical localization
 * lookup's parameters from the view when that lookup is initialized for LocalizationIds.
 */
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUp
{
	public partial class FilterLocalizationFollowUpView : EntityViewBase<FilterLocalizationFollowUp>
	{
		public static readonly EntityInstanceProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView> FilterLocalizationFollowUpViewInstance = new EntityInstanceProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView>();

		public static readonly EntityValueProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, Guid>("ProductionUnitId");

		public static readonly EntityValueProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, DateTime?> DateFromProperty = new EntityValueProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, DateTime?>("DateFrom");

		public static readonly EntityValueProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, DateTime?> DateToProperty = new EntityValueProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, DateTime?>("DateTo");

		/// <summary>
		/// A list of primitive Guids, exposed below as IList&lt;Guid&gt;. This descriptor is also
		/// the key of the lookup events wired in the static constructor.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, Guid>("LocalizationIds");

		public static readonly EntityValueProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, LocalizationFollowUpGroupingKind> KindProperty = new EntityValueProperty<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, LocalizationFollowUpGroupingKind>("Kind");

		/// <summary>
		/// Both handlers are attached to static descriptors, so they are attached once for the type
		/// and work on the view that raised the event.
		/// </summary>
		static FilterLocalizationFollowUpView()
		{
			// Lookup events are indexed by the descriptor, so this handler runs only for the
			// lookup bound to LocalizationIds.
			LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += LocalizationLookup_Initialize;
			FilterLocalizationFollowUpViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<FilterLocalizationFollowUp, FilterLocalizationFollowUpView>>(FilterLocalizationFollowUpViewInstance_Validating);
		}

		/// <summary>
		/// The localization lookup copies whatever value this has when it initializes, so the unit
		/// should be set before that lookup starts.
		/// </summary>
		public Guid ProductionUnitId
		{
			get { return this.GetValue<Guid>(ProductionUnitIdProperty); }
			set { this.SetValue<Guid>(ProductionUnitIdProperty, value); }
		}

		public DateTime? DateFrom
		{
			get { return this.GetValue<DateTime?>(DateFromProperty); }
			set { this.SetValue<DateTime?>(DateFromProperty, value); }
		}

		public DateTime? DateTo
		{
			get { return this.GetValue<DateTime?>(DateToProperty); }
			set { this.SetValue<DateTime?>(DateToProperty, value); }
		}

		public IList<Guid> LocalizationIds
		{
			get { return this.GetValue<IList<Guid>>(LocalizationIdsProperty); }
			set { this.SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
		}

		public LocalizationFollowUpGroupingKind Kind
		{
			get { return this.GetValue<LocalizationFollowUpGroupingKind>(KindProperty); }
			set { this.SetValue<LocalizationFollowUpGroupingKind>(KindProperty, value); }
		}

		/// <summary>
		/// The rule receives UpdatingEntity, the entity under edit, rather than the view's
		/// properties. Its result is reported back on the same view.
		/// </summary>
		static void FilterLocalizationFollowUpViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterLocalizationFollowUp, FilterLocalizationFollowUpView> e)
		{
			e.EntityView.CheckBusinessResult(LocalizationFollowUpRule.CheckFilterLocalizationFollowUp(e.EntityView.UpdatingEntity));
		}

		private static void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			// The cast assumes the sender is this view type. Any other sender throws
			// InvalidCastException.
			var view = (FilterLocalizationFollowUpView)sender;
			e.Params.ProductionUnitId = view.ProductionUnitId;
			// Limits the lookup to localization sub-stages. A new list is built on each call, so
			// separate lookups do not share it.
			e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.LocalizationSubStage };
			// Preselects the ids the edited entity already holds.
			e.Params.SelectedIds = view.UpdatingEntity.LocalizationIds;
		}
	}


}
