using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.Preferences;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
	/// <summary>
	/// Sow input delay results management.
	/// </summary>
	public class ResultSowInputDelayModule : POLogListModule<SowInputDelay, SowInputDelayView, FilterSowInputDelay, FilterSowInputDelayView, FilterSowInputDelayModule>
	{
		private FilterSowInputDelayModule _filterModule;

		/// <summary>
		/// Reloads the data whenever the breeding preferences change.
		/// </summary>
		/// <inheritdoc />
		public override void OnInitialized()
		{
			// The base class is initialized first so the preference property exists before the
			// handler is attached.
			base.OnInitialized();

			((UpdatablePropertyDescriptor<ListOfEntities<SowInputDelay>, POLogModule<ListOfEntities<SowInputDelay>, FilterSowInputDelay, FilterSowInputDelayView, FilterSowInputDelayModule>, bool>)BreedingPreferenceContextChangedProperty).Changed += this.BreedingPreferenceContextChangedProperty_Changed;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResultSowInputDelayModule"/> class.
		/// </summary>
		public ResultSowInputDelayModule() : this(new UIModuleOption[] {  }) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ResultSowInputDelayModule"/> class.
		/// </summary>
		/// <param name="moduleOptions">An array of UIModuleOption used to initialize the internal cache of UIModule object.</param>
		public ResultSowInputDelayModule(UIModuleOption[] moduleOptions) : base(moduleOptions) { }

		/// <summary>
		/// Identifies the flag toggled each time the filters are applied, so that the properties depending on the production unit are refreshed.
		/// </summary>
		public static readonly ViewValueProperty<ResultSowInputDelayModule, Boolean> ProductionUnitChangedInputDelayProperty = new ViewValueProperty<ResultSowInputDelayModule, Boolean>("ProductionUnitChangedInputDelay");
		/// <summary>
		/// Gets or sets the "ResultSowInputDelayModule.ProductionUnitChangedInputDelayProperty" value for the current instance.
		/// </summary>
		/// <value>
		/// This Boolean value is toggled each time the filters are applied.
		/// </value>
		public Boolean ProductionUnitChangedInputDelay
		{
			get
			{
				return this.GetValue(ProductionUnitChangedInputDelayProperty);
			}
			set
			{
				this.SetValue(ProductionUnitChangedInputDelayProperty, value);
				return;
			}
		}

		private void BreedingPreferenceContextChangedProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<SowInputDelay>, POLogModule<ListOfEntities<SowInputDelay>, FilterSowInputDelay, FilterSowInputDelayView, FilterSowInputDelayModule>, bool> e)
		{
			// Any change to the breeding preferences reloads the rows, since the service results
			// depend on them.
			this.Load();
		}

		/// <summary>
		/// Represents the value of the "FormSubTitleFmt" resource string, formatted with the current date.
		/// </summary>
		public static string FormSubTitleFmt
		{
			get
			{
				// The current date is read on each access, so the subtitle follows the day it is
				// displayed.
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.SowInputDelays.ResultSowInputDelayForm.FormSubTitleFmt",
					DateTime.Today);
			}
		}

		/// <summary>
		/// Gets the right type of the additional number column.
		/// </summary>
		/// <remarks>
		/// Depends on the farm input preferences.
		/// </remarks>
		[DependOn("BreedingPreferenceContextChanged")]
		public Lanlavik.Rights.RightType AdditionalNumberColumnRightType {
			get {
				// The column is shown in full only when the farm records an additional number.
				return (this.BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.Full : RightType.None);
			}
		}
		
		/// <summary>
		/// Gets the batches management preference of the filtered production unit.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ProductionUnitChangedInputDelay")]
		public PreferenceBatchesManagement PreferenceBatchesManagement {
			get {
				PreferenceBatchesManagement preferenceBatchesManagement = new PreferenceBatchesManagement();
				// With no filter entity or no production unit, a default preference object is
				// returned instead of querying the context.
				if (this.FilterModule.CurrentEntity == null || this.FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty()) {
					return preferenceBatchesManagement;
				}
				return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(this.FilterModule.CurrentEntity.ProductionUnitId);
			}
		}

		/// <summary>
		/// Gets the right type of the batch column.
		/// </summary>
		/// <remarks>
		/// Depends on the batches management preference.
		/// </remarks>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ProductionUnitChangedInputDelay")]
		public RightType BatchColumnRightType
		{
			get
			{
				// The batch column is hidden only for InputPhysioStatusNotAllowed. Every other
				// mode shows it in full.
				return
					this.PreferenceBatchesManagement.BatchesManagementMode ==
					BatchesManagementMode.InputPhysioStatusNotAllowed
						? Lanlavik.Rights.RightType.None
						: Lanlavik.Rights.RightType.Full;
			}
		}

		/// <summary>
		/// Gets the input preference of the filtered production unit.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ProductionUnitChangedInputDelay")]
		public PreferenceInputProductionUnit PreferenceInputProductionUnit {
			get {
				PreferenceInputProductionUnit preferenceInputProductionUnit = new PreferenceInputProductionUnit();
				// This uses the same fallback as the batches preference: a default object when no
				// production unit is filtered.
				if(this.FilterModule.CurrentEntity == null || this.FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty()) {
					return preferenceInputProductionUnit;
				}
				return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(this.FilterModule.CurrentEntity.ProductionUnitId);
			}
		}

		/// <summary>
		/// Gets the right type of the localization column.
		/// </summary>
		/// <remarks>
		/// Depends on the production unit input preference.
		/// </remarks>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ProductionUnitChangedInputDelay")]
		public RightType LocalizationColumnRightType
		{
			get
			{
				// The localization column is optional when localization input is enabled, and
				// otherwise hidden.
				return
					PreferenceInputProductionUnit.IsInputLocalization
						? RightType.Optional
						: RightType.None;
			}
		}
        
		/// <summary>
		/// Gets the filter module of the current instance.
		/// </summary>
		/// <remarks>
		/// Gets the filter module.
		/// </remarks>
		public override FilterSowInputDelayModule FilterModule
		{
			get
			{
				// The filter module is resolved once and reused for the life of this module.
				if(_filterModule == null) {
					_filterModule = InstanceFor(FilterSowInputDelayModule.Description);
				}
				return _filterModule;
			}
		}

		/// <summary>
		/// Represents the load method.
		/// </summary>
		protected override void Load()
		{
			// Without a production unit the list is emptied and the service is never called. Rows
			// from an earlier unit therefore never stay on screen.
			if(this.FilterModule.CurrentItem.UpdatingEntity.ProductionUnitId.IsNullOrEmpty()) {
				this.CurrentEntities.LoadFrom(new List<SowInputDelay>());
				return;
			}

			Wait.ShowWaitStatus();
			var resul = ServiceProviderHelper<IBreedingResultService>.Instance.LoadSowInputDelays(UserContext.Current.Specification.Id, this.FilterModule.CurrentItem.UpdatingEntity);
			// On failure the current list is left as it was.
			if(resul.IsSuccess) {
				this.CurrentEntities.LoadFrom(resul.Value);
				// The cursor moves to the first row only when there is a row to point at.
				if(this.CurrentEntities.Count > 0) {
					this.CurrentItems.MoveCurrentToFirst();
				}
			}
		}

		/// <inheritdoc />
		protected override void OnApplyFilters(FilterSowInputDelay filterEntity)
		{
			this.ApplyFilter();
		}

		/// <summary>
		/// Applies the filter's selected criteria to load the data of current tab
		/// </summary>
		public void ApplyFilter()
		{
			// The stored value carries no meaning. Flipping it raises a change that re-evaluates
			// every property marked DependOn("ProductionUnitChangedInputDelay"), so the column
			// rights follow the newly filtered production unit. It runs before Load so the columns
			// are already settled when the rows arrive.
			this.ProductionUnitChangedInputDelay = !this.ProductionUnitChangedInputDelay;
			this.Load();
		}

		/// <summary>
		/// Identifies the view command opening the sow input delay preferences.
		/// </summary>
		public static readonly ViewCommandProperty<ResultSowInputDelayModule> PreferenceSowInputDelayCommandProperty =
			new ViewCommandProperty<ResultSowInputDelayModule>("PreferenceSowInputDelayCommand",
				PreferenceSowInputDelayCommandProperty_Execute, PreferenceSowInputDelayCommandProperty_CanExecute);

		/// <remarks>
		/// Gets the "ResultSowInputDelayModule.PreferenceSowInputDelayCommandProperty" view command for the current instance.
		/// </remarks>
		public ViewCommand PreferenceSowInputDelayCommand
		{
			get
			{
				return this.GetValue(PreferenceSowInputDelayCommandProperty);
			}
		}

		private static void PreferenceSowInputDelayCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultSowInputDelayModule> e)
		{
			// The command stays disabled until a production unit is filtered, because the dialog
			// is keyed on it.
			e.CanExecute = !e.EntityView.FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty();
		}

		private static void PreferenceSowInputDelayCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultSowInputDelayModule> e)
		{
			// The using block disposes the dialog whether or not it is confirmed.
			using(InputPreferenceSowInputDelayForm preferenceForm = new InputPreferenceSowInputDelayForm(e.EntityView.FilterModule.CurrentItem.ProductionUnitId)) {
				// Data is reloaded only when the preferences were confirmed with OK. Cancelling
				// leaves the list untouched.
				if(preferenceForm.ShowDialog() == DialogResult.OK) {
					e.EntityView.Load();
				}
			}
		}

		/// <inheritdoc />
		protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
		{
			if(e == null) {
				throw new ArgumentNullException("e");
			}

			// On récupère le contexte de navigation, dans lequel se sont faite les sélections
			POContext posCtx = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

			String filterSeparatorBetweenValues = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

			foreach(FieldData fd in e.FieldsData) {
				switch(fd.Field.Name) {
					case "UF_FARMNAME":
						// Without a farm in the navigation context, this field keeps whatever
						// value it already had.
						if(posCtx.FarmId == null) {
							break;
						}

						var farmResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(posCtx, posCtx.FarmId.Value);
						// If the farm cannot be loaded, its identifier formatted with "D" stands
						// in for the name.
						String farmName = farmResult.IsSuccess && farmResult.Value != null ? farmResult.Value.Name : posCtx.FarmId.Value.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
						var productionUnitResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(posCtx, this.FilterModule.CurrentEntity.ProductionUnitId);
						// Likewise, the production unit identifier replaces the site number when
						// the unit cannot be loaded.
						String productionUnitIdDefault = productionUnitResult.IsSuccess && productionUnitResult.Value != null ? productionUnitResult.Value.SiteNumber : this.FilterModule.CurrentEntity.ProductionUnitId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

						fd.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, productionUnitIdDefault);
						break;

					case "UF_TITLE":
						// The title is upper-cased with the current culture, so the casing follows
						// the user's language.
						fd.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.SowInputDelays.ResultSowInputDelayForm.FormTitle").ToUpper(System.Globalization.CultureInfo.CurrentCulture);
						break;

					case "UF_SHOWTITLE":
						// Setting this to 1 tells the report to display the title.
						fd.Value = 1;
						break;

					case "UF_DETAIL_LINE1":
						// The value is reset first because the branches below append to it.
						fd.Value = String.Empty;
						fd.Value += ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterListFirstElement",
							ApplicationResources.Instance.GetString("Core.Breeding.Results.SowInputDelays.FilterResultSowInputDelayControl.InputDelayKind"),
							EnumHelper.GetResourceString(FilterModule.CurrentEntity.Kind));
						break;

					case "UF_DETAIL_LINE3":
						fd.Value = String.Empty;
						Int32? nbrSowInput = 0, nbrSowWaiting = 0, nbrSowOutput = 0;
						foreach(SowInputDelay sowInputDelay in this.CurrentEntities) {
							// Input counts toward covering, Waiting toward farrowing and Output
							// toward weaning. Any other herd value is not counted.
							switch(sowInputDelay.PhysiologicalHerdResult.PhysiologicalHerd) {
								case PhysiologicalHerd.Input:
									nbrSowInput++;
									break;

								case PhysiologicalHerd.Waiting:
									nbrSowWaiting++;
									break;

								case PhysiologicalHerd.Output:
									nbrSowOutput++;
									break;
							}
						}

						// The counters below are joined in order (cover, farrow, wean). A
						// separator is added only when text already precedes, so no line starts
						// with one. For example, Entry with counts 3, 1 and 2 gives the cover text
						// for 3, the separator, the farrow text for 1, the separator, then the
						// wean text for 2.
						if(this.FilterModule.CurrentEntity.Kind == InputDelayKind.Entry
							|| this.FilterModule.CurrentEntity.Kind == InputDelayKind.Both) {
							fd.Value += Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.SowInputDelays.ResultSowInputDelayForm.SowInputDelayToCover", nbrSowInput);
						}
						if(this.FilterModule.CurrentEntity.Kind == InputDelayKind.Entry
							|| this.FilterModule.CurrentEntity.Kind == InputDelayKind.FarrowingDelay) {
							if(!String.IsNullOrEmpty((String) fd.Value)) {
								fd.Value += filterSeparatorBetweenValues + " ";
							}
							fd.Value += Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.SowInputDelays.ResultSowInputDelayForm.SowInputDelayToFarrow", nbrSowWaiting);
						}
						if(this.FilterModule.CurrentEntity.Kind == InputDelayKind.Entry
							|| this.FilterModule.CurrentEntity.Kind == InputDelayKind.WeaningDelay) {
							if(!String.IsNullOrEmpty((String) fd.Value)) {
								fd.Value += filterSeparatorBetweenValues + " ";
							}
							fd.Value += Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.SowInputDelays.ResultSowInputDelayForm.SowInputDelayToWean", nbrSowOutput);
						}
						break;

					case "UF_APPNAME":
						fd.Value = Lanlavik.ApplicationResources.Instance.GetString("Application.Main.ReportFooter", Lanlavik.ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Application.Current.Millesime);
						break;
				}
			}
		}
	}
}
