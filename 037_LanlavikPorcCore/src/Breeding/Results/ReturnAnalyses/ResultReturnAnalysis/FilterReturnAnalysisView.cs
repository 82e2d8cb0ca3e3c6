/*
 * Presents the criteria of a return analysis filter for editing and keeps them consistent with
 * each other. Each criterion of the FilterReturnAnalysis entity is exposed through a static
 * property descriptor. A static constructor hooks lookup set-up, change and validation handlers
 * onto those descriptors once for the whole type. The selected production units are the shared
 * state: they scope the sows group, localization and boar lookups, and any change to them clears
 * those three selections. Remark filters are edited in a dialog on a deep copy and written back
 * only on OK. The remark label and command name are then refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.AdvancedFilter;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis
{
	/// <summary>
	/// Every handler below is static and finds its view through the sender or event args, so no
	/// instance needs to subscribe anything.
	/// </summary>
	public class FilterReturnAnalysisView : EntityViewBase<FilterReturnAnalysis>
	{
		#region Fields

		/// <summary>
		/// The Execute handler opens the remark filter dialog; the command instance is read back
		/// through GetValue in RemarkCommand.
		/// </summary>
		public static readonly ViewCommandProperty<FilterReturnAnalysisView> RemarkCommandProperty =
			new ViewCommandProperty<FilterReturnAnalysisView>("RemarkCommand", RemarkCommandProperty_Execute);

		/// <summary>
		/// The static constructor hooks this descriptor's ItemsChanged event to reset the
		/// selections scoped by production unit.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid> ProductionUnitIdsProperty =
			new EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid>(NameOfProperty.Of(obj => obj.ProductionUnitIds));

		public static readonly EntityValueProperty<FilterReturnAnalysis, FilterReturnAnalysisView, ReturnAnalysisPeriodKind> PeriodKindProperty =
			new EntityValueProperty<FilterReturnAnalysis, FilterReturnAnalysisView, ReturnAnalysisPeriodKind>(NameOfProperty.Of(obj => obj.PeriodKind));

		public static readonly EntityValueProperty<FilterReturnAnalysis, FilterReturnAnalysisView, DateTime?> DateFromProperty =
			new EntityValueProperty<FilterReturnAnalysis, FilterReturnAnalysisView, DateTime?>(NameOfProperty.Of(obj => obj.DateFrom));

		public static readonly EntityValueProperty<FilterReturnAnalysis, FilterReturnAnalysisView, DateTime?> DateToProperty =
			new EntityValueProperty<FilterReturnAnalysis, FilterReturnAnalysisView, DateTime?>(NameOfProperty.Of(obj => obj.DateTo));

		/// <summary>
		/// Scoped by the production units: its lookup reads them, and it is cleared when they
		/// change.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid> SowsGroupIdsProperty =
			new EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid>(NameOfProperty.Of(obj => obj.SowsGroupIds));

		public static readonly EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid> BreedIdsProperty =
			new EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid>(NameOfProperty.Of(obj => obj.BreedIds));

		public static readonly EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid> CoveringTypeIdsProperty =
			new EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid>(NameOfProperty.Of(obj => obj.CoveringTypeIds));

		public static readonly EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid> BirthThirdIdsProperty =
			new EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid>(NameOfProperty.Of(obj => obj.BirthThirdIds));

		/// <summary>
		/// Scoped by the production units in the same way as SowsGroupIdsProperty.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid> LocalizationIdsProperty =
			new EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid>(NameOfProperty.Of(obj => obj.LocalizationIds));

		public static readonly EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid> OperatorThirdIdsProperty =
			new EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid>(NameOfProperty.Of(obj => obj.OperatorThirdIds));

		public static readonly EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid> OriginThirdIdsProperty =
			new EntityListPrimitiveProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid>(NameOfProperty.Of(obj => obj.OriginThirdIds));

		/// <summary>
		/// A single nullable boar, reset to null rather than cleared when the production units
		/// change.
		/// </summary>
		public static readonly EntityValueProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid?> CoveringBoarIdProperty =
			new EntityValueProperty<FilterReturnAnalysis, FilterReturnAnalysisView, Guid?>(NameOfProperty.Of(obj => obj.CoveringBoarId));

		/// <summary>
		/// Holds a tree of FilterElement items, each a single filter or a group; FilterCount walks
		/// that tree.
		/// </summary>
		public static readonly EntityListProperty<FilterReturnAnalysis, FilterReturnAnalysisView, FilterElement, FilterElementView> RemarksProperty =
			new EntityListProperty<FilterReturnAnalysis, FilterReturnAnalysisView, FilterElement, FilterElementView>(NameOfProperty.Of(obj => obj.Remarks));

		#endregion Fields

		#region FilterReturnAnalysis

		/// <summary>
		/// Its Validating event runs the return analysis filter rule against the entity being
		/// edited.
		/// </summary>
		public static readonly EntityInstanceProperty<FilterReturnAnalysis, FilterReturnAnalysisView> FilterReturnAnalysisViewInstance = new EntityInstanceProperty<FilterReturnAnalysis, FilterReturnAnalysisView>();

		#endregion FilterReturnAnalysis

		#region Constructors

		/// <summary>
		/// These handlers are registered once per type. The ones that read a view's selected
		/// units take that view from the sender.
		/// </summary>
		static FilterReturnAnalysisView()
		{
			// Each lookup module keeps its events per property descriptor, so these handlers fire
			// only for lookups bound to this view's properties.
			LookupProductionUnitModule.LookupEvents[ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;
			LookupThirdModule.LookupEvents[BirthThirdIdsProperty].Initialize += BirthThirdIdsLookup_Initialize;
			LookupThirdModule.LookupEvents[OriginThirdIdsProperty].Initialize += OriginThirdIdsLookup_Initialize;
			LookupThirdModule.LookupEvents[OperatorThirdIdsProperty].Initialize += OperatorThirdIdsLookup_Initialize;
			// Both remark lookups are keyed on FilterView.ValueLookupProperty, so their sender is
			// a FilterView inside the advanced filter, not this view.
			LookupRemarkBooleanListValueModule.LookupEvents[FilterView.ValueLookupProperty].Initialize += LookupRemarkBooleanListValueModule_Initialize;
			LookupRemarkListValueModule.LookupEvents[FilterView.ValueLookupProperty].Initialize += LookupRemarkListValueModule_Initialize;
			LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;
			LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += LocalizationIdsLookup_Initialize;
			LookupBoarResultModule.LookupEvents[CoveringBoarIdProperty].Initialize += BoarIdLookup_Initialize;

			// ItemsChanged, rather than a value change, is hooked so that adding or removing a
			// single unit also resets the dependent selections.
			ProductionUnitIdsProperty.ItemsChanged += ProductionUnitIdsProperty_ItemsChanged;

			FilterReturnAnalysisViewInstance.Validating += FilterReturnAnalysisViewInstance_Validating;
		}

		/// <summary>
		/// All handlers are registered once in the static constructor.
		/// </summary>
		public FilterReturnAnalysisView()
			: base()
		{
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Recomputed when the count of selected units changes; the getter loads each unit again on
		/// every read.
		/// </summary>
		[DependOn(nameof(ProductionUnitIds) + ".Count")]
		public string ProductionUnitIdsToolTip
		{
			get
			{
				var tooltip = string.Empty;
				// The navigation context is read once, and every unit is loaded within that
				// context.
				var poContext = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
				foreach (var productionUnitId in this.ProductionUnitIds)
				{
					// Each entry gets a leading CRLF; Substring(2) later drops only the first one,
					// e.g. units A and B give "\r\nA\r\nB" and then "A\r\nB".
					tooltip += "\r\n";
					var productionUnit = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, productionUnitId);
					// A failed load or a null unit still adds a line, formatted with an empty site
					// number and name, so each selected unit keeps one line.
					if (productionUnit.IsSuccess && productionUnit.Value != null)
					{
						tooltip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", productionUnit.Value.SiteNumber, productionUnit.Value.Name);
					}
					else
					{
						tooltip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
					}
				}
				// With no unit selected the string stays empty and null is returned instead of an
				// empty string.
				return (!tooltip.IsEmpty() ? tooltip.Substring(2) : null);
			}
		}

		public AdvancedFilterModule CoveringRemarksFilterModule
		{
			get
			{
				// Resolved from the module registry on each read; the same default filter module
				// instance backs the remark dialog.
				return Module.InstanceFor<AdvancedFilterModule>(AdvancedFilterModule.DefaultDescription);
			}
		}

		#endregion Properties

		#region Event Handlers

		/// <summary>
		/// The sows group, localization and boar lookups are filtered by the selected units, so
		/// choices made under the previous units are dropped whenever the unit list changes.
		/// </summary>
		private static void ProductionUnitIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
		{
			var view = sender as FilterReturnAnalysisView;
			if (view != null)
			{
				view.SowsGroupIds.Clear();
				view.LocalizationIds.Clear();
				view.CoveringBoarId = null;
			}
		}

		private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
		{
			// Seul les loti "Ateliers" travail en bande avec IVOG sont concernés, ce sont les "ateliers d'alllaitement"
			e.Params.Activity = ProductionUnitActivity.BreedingFarrowing;

			// Exclure les UP terminées
			e.Params.OnlyActive = true;

			// Uniquement les lots dans le "portefeuille".
			e.Params.OnlyInPortFolio = true;

			// Exclure les loti sans n° de site.
			e.Params.OnlySiteNumber = true;

			// Exclure les bandes sans "entrée en couverture".
			e.Params.OnlyInputCovering = true;
		}

		/// <summary>
		/// The farm comes from the global navigation context, not from the sender, so this lookup
		/// is the same for every view.
		/// </summary>
		private static void OriginThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
			e.Params.ThirdTypes.Add(ThirdType.Transporter);
			e.Params.OnlyVisible = true;
			e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.OriginTransporter };
		}

		/// <summary>
		/// Uses the same settings as the origin lookup: visible transporters of the current farm
		/// with the OriginTransporter function.
		/// </summary>
		private static void BirthThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
			e.Params.ThirdTypes.Add(ThirdType.Transporter);
			e.Params.OnlyVisible = true;
			e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.OriginTransporter };
		}

		/// <summary>
		/// Adds two third types instead of one and sets no function filter; names show the first
		/// name but not the site number.
		/// </summary>
		private static void OperatorThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
			e.Params.ThirdTypes.Add(ThirdType.Other);
			e.Params.ThirdTypes.Add(ThirdType.OtherFarm);
			e.Params.OnlyVisible = true;
			e.Params.ShowFirstName = true;
			e.Params.ShowSiteNumber = false;
		}

		private static void LocalizationIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			var view = sender as FilterReturnAnalysisView;
			// Reads the first unit only. With no unit selected, the unit param is left unset.
			if (view != null && view.ProductionUnitIds.Count > 0)
			{
				e.Params.ProductionUnitId = view.ProductionUnitIds[0]; // On prend le premier (l'utilisateur ne peut pas selctionner plusieurs site)
			}
			// A new list replaces any previous sub-stage filter on each initialization, whether or
			// not a unit was set above.
			e.Params.SubStageTypes = new List<SubStageType>()
			{
				SubStageType.SowsCycleLocalization
			};
		}

		/// <summary>
		/// Unlike the localization lookup, the unit param is always assigned here: the single
		/// selected unit, or null when zero or several units are selected, e.g. two units give null
		/// and so no unit restriction is passed.
		/// </summary>
		private static void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
		{
			var view = sender as FilterReturnAnalysisView;
			e.Params.IsActive = true;
			if (view != null && view.ProductionUnitIds.Count == 1)
			{
				e.Params.ProductionUnitId = view.ProductionUnitIds[0];
			}
			else
			{
				e.Params.ProductionUnitId = null;
			}
		}

		/// <summary>
		/// Passes every selected unit; when the sender is not this view the params are left as they
		/// came.
		/// </summary>
		private static void BoarIdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BoarResultParams> e)
		{
			var view = sender as FilterReturnAnalysisView;
			if (view != null)
			{
				// A new list is built from the selection, so later edits to the view's list do not
				// change the params already handed to the lookup.
				e.Params.ProductionUnitIds = new List<Guid>(view.ProductionUnitIds);
			}
		}

		private static void FilterReturnAnalysisViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterReturnAnalysis, FilterReturnAnalysisView> e)
		{
			// The rule checks the entity being edited, and its business result is reported back
			// through the view.
			e.EntityView.CheckBusinessResult(ReturnAnalysisRule.CheckFilter(e.EntityView.UpdatingEntity));
		}

		#endregion Event Handlers

		#region Commands

		public ViewCommand RemarkCommand
		{
			get
			{
				return this.GetValue<ViewCommand>(RemarkCommandProperty);
			}
		}

		/// <summary>
		/// The remark id comes from the filter field id of the sending FilterView; the Guid
		/// constructor throws FormatException if that id is not a Guid string.
		/// </summary>
		private static void LookupRemarkListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkListValueParams> e)
		{
			var sourceFilterView = sender as FilterView;
			if (sourceFilterView != null)
			{
				e.Params.ConceptKind = RemarkConceptKind.Sow;
				e.Params.IsPreviewed = false;
				e.Params.RemarkId = new Guid(sourceFilterView.FilterFieldId);
			}
		}

		private static void LookupRemarkBooleanListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkBooleanListValueParams> e)
		{
			var filterView = sender as FilterView;
			if (filterView != null)
			{
				e.Params.IsPreviewed = false;
			}
		}

		/// <summary>
		/// The form is disposed when the using block ends, whether the dialog is accepted or
		/// cancelled.
		/// </summary>
		private static void RemarkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<FilterReturnAnalysisView> e)
		{
			using (var advancedFilterForm = new AdvancedFilterForm(e.EntityView.CoveringRemarksFilterModule))
			{
				// The dialog edits a deep copy, so a cancelled dialog leaves the entity's remarks
				// unchanged.
				var remarks = CloneableManager.DeepCopy(e.EntityView.UpdatingEntity.Remarks);
				if (advancedFilterForm.ShowDialog(remarks, e.EntityView.FilterFields, true, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowRemarksFilterForm.Title")) == DialogResult.OK)
				{
					e.EntityView.Remarks.SetValues(remarks, true);
				}
				// The refresh runs after OK and after cancel alike, so the label and command name
				// always match the current remarks.
				e.EntityView.RefreshRemarkCommandName();
			}
		}

		/// <summary>
		/// Both of these computed properties read Remarks, so they must be raised by hand after the
		/// list is replaced.
		/// </summary>
		public void RefreshRemarkCommandName()
		{
			RaisePropertyChanged("RemarksLabel");
			RaisePropertyChanged("RemarkCommandName");
		}

		#endregion Commands

		#region CommandNames

		/// <summary>
		/// Text comes from resources, so the value is tied to the UI culture.
		/// </summary>
		[DependOnUICulture]
		public string RemarkCommandName
		{
			get
			{
				var commandName = string.Empty;
				// A null remark list is treated as empty and gets the empty-state text.
				if (UpdatingEntity.Remarks.IsNullOrEmpty())
				{
					commandName = ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.RemarksCommandNameEmpty");
				}
				else
				{
					commandName = ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.RemarksCommandNameNotEmpty", FilterCount(UpdatingEntity.Remarks));
				}
				return commandName;
			}
		}

		/// <summary>
		/// Counts leaf filters recursively, e.g. [filter, group{filter, filter}, empty group] gives
		/// 1 + 2 + 0 = 3. An element that has a filter is counted once and its group is ignored; an
		/// element with neither adds nothing.
		/// </summary>
		private static int FilterCount(List<FilterElement> filters)
		{
			var filterCount = 0;
			foreach (var filterElement in filters)
			{
				if (filterElement.Filter != null)
				{
					filterCount++;
				}
				else if (filterElement.Group != null)
				{
					filterCount += FilterCount(filterElement.Group.Filters);
				}
			}
			return filterCount;
		}

		[DependOnUICulture]
		public string RemarksLabel
		{
			get
			{
				// FilterFields reloads the remark definitions on each read, so building this label
				// queries the remark provider again.
				var literal = Module.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetLiteralExpression(UpdatingEntity.Remarks, FilterFields);
				return (!literal.IsEmpty() ? literal : null);
			}
		}

		#endregion CommandNames

		#region Filters

		/// <summary>
		/// Reassigned on every read of FilterFields and never read elsewhere, so it holds the last
		/// result rather than a cache.
		/// </summary>
		private List<FilterField> _filterFields;

		public List<FilterField> FilterFields
		{
			get
			{
				// Reset first, so a failed load returns an empty list instead of the previous
				// result.
				_filterFields = new List<FilterField>();
				// Only sow remarks of the sow intervention sub-concept become filterable fields.
				var remarkResult = Module.InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(RemarkConceptKind.Sow, RemarkSubConceptKind.SowIntervention);
				if (CheckBusinessResult(remarkResult))
				{
					// All fields are grouped under one resource-named chapter.
					_filterFields = RemarkValueRule.GetFilterFields(remarkResult.Value.ToList(), ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.FilterReturnAnalysisControl.FilterRemarkChapterName"));
				}
				return _filterFields;
			}
		}

		#endregion Filters

		#region Entity Properties

		/// <summary>
		/// Every entity property below reads and writes through its static descriptor, which lets
		/// the handlers above observe changes.
		/// </summary>
		public IList<Guid> ProductionUnitIds
		{
			get { return this.GetValue<IList<Guid>>(ProductionUnitIdsProperty); }
			set { this.SetValue<IList<Guid>>(ProductionUnitIdsProperty, value); }
		}

		public ReturnAnalysisPeriodKind PeriodKind
		{
			get { return this.GetValue<ReturnAnalysisPeriodKind>(PeriodKindProperty); }
			set { this.SetValue<ReturnAnalysisPeriodKind>(PeriodKindProperty, value); }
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

		public IList<Guid> SowsGroupIds
		{
			get { return this.GetValue<IList<Guid>>(SowsGroupIdsProperty); }
			set { this.SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
		}

		public IList<Guid> BreedIds
		{
			get { return this.GetValue<IList<Guid>>(BreedIdsProperty); }
			set { this.SetValue<IList<Guid>>(BreedIdsProperty, value); }
		}

		public IList<Guid> CoveringTypeIds
		{
			get { return this.GetValue<IList<Guid>>(CoveringTypeIdsProperty); }
			set { this.SetValue<IList<Guid>>(CoveringTypeIdsProperty, value); }
		}

		public IList<Guid> BirthThirdIds
		{
			get { return this.GetValue<IList<Guid>>(BirthThirdIdsProperty); }
			set { this.SetValue<IList<Guid>>(BirthThirdIdsProperty, value); }
		}

		public IList<Guid> LocalizationIds
		{
			get { return this.GetValue<IList<Guid>>(LocalizationIdsProperty); }
			set { this.SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
		}

		public IList<Guid> OperatorThirdIds
		{
			get { return this.GetValue<IList<Guid>>(OperatorThirdIdsProperty); }
			set { this.SetValue<IList<Guid>>(OperatorThirdIdsProperty, value); }
		}

		public IList<Guid> OriginThirdIds
		{
			get { return this.GetValue<IList<Guid>>(OriginThirdIdsProperty); }
			set { this.SetValue<IList<Guid>>(OriginThirdIdsProperty, value); }
		}

		public Guid? CoveringBoarId
		{
			get { return this.GetValue<Guid?>(CoveringBoarIdProperty); }
			set { this.SetValue<Guid?>(CoveringBoarIdProperty, value); }
		}

		/// <summary>
		/// Read-only: the remark dialog replaces its content through SetValues instead of assigning
		/// a new list.
		/// </summary>
		public ListView<FilterElementView> Remarks
		{
			get { return this.GetValue<ListView<FilterElementView>>(RemarksProperty); }
		}

		#endregion Entity Properties
	}
}
