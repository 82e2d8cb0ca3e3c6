using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Lists.InputHealthProtocol;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;


namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment
{
    /// <summary>	Entry of core Filter WorkSheet Breeder Health Treatment. </summary>
    public class FilterWorkSheetBreederHealthTreatmentView : EntityViewBase<FilterWorkSheetBreederHealthTreatment> 
    {

        #region Public Static Properties

        /// <summary>
        /// Counter input property used to action this <see cref="FilterWorkSheetBreederHealthTreatmentView"/> object itself
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityInstanceProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView> 
		    FilterWorkSheetBreederHealthTreatmentViewInstance = new EntityInstanceProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView>();

	    /// <summary>
	    /// Static definition of the ProductionUnitId property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid> 
		    ProductionUnitIdProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid>("ProductionUnitId");

	    /// <summary>
	    /// Static definition of the IsBatchSelected property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?> 
		    IsBatchSelectedProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?>("IsBatchSelected");

	    /// <summary>
	    /// Static definition of the BatchIds property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid> 
		    BatchIdsProperty = 
			    new EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid>("BatchIds");

	    /// <summary>
	    /// Static definition of the IsPeriodSelected property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?> 
		    IsPeriodSelectedProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?>("IsPeriodSelected");

	    /// <summary>
	    /// Static definition of the DateFrom property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?> 
		    DateFromProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?>("DateFrom");

	    /// <summary>
	    /// Static definition of the DateTo property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?> 
		    DateToProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?>("DateTo");

	    /// <summary>
	    /// Static definition of the IsVaccine property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?> 
		    IsVaccineProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?>("IsVaccine");

	    /// <summary>
	    /// Static definition of the IsNotVaccine property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?> 
		    IsNotVaccineProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?>("IsNotVaccine");

	    /// <summary>
	    /// Static definition of the ProtocolIds property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid> 
		    ProtocolIdsProperty = 
			    new EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid>("ProtocolIds");

	    /// <summary>
	    /// Static definition of the VeterinaryProductIds property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid> 
		    VeterinaryProductIdsProperty = 
			    new EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid>("VeterinaryProductIds");

	    /// <summary>
	    /// Static definition of the SowsGroupIds property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid> 
		    SowsGroupIdsProperty = 
			    new EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid>("SowsGroupIds");

	    /// <summary>
	    /// Static definition of the LocalizationIds property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid> 
		    LocalizationIdsProperty = 
			    new EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Guid>("LocalizationIds");

	    /// <summary>
	    /// Static definition of the FreeLineNumber property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Int32?> 
		    FreeLineNumberProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, Int32?>("FreeLineNumber");

	    /// <summary>
	    /// Static definition of the Populations property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, HealthProtocolPopulation> 
		    PopulationsProperty = 
			    new EntityListPrimitiveProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, HealthProtocolPopulation>("Populations");

	    /// <summary>
	    /// Static definition of the IsExcludedTreated property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?> 
		    IsExcludedTreatedProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?>("IsExcludedTreated");

	    /// <summary>
	    /// Static definition of the IsExcludedToCull property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?> 
		    IsExcludedToCullProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?>("IsExcludedToCull");

	    /// <summary>
	    /// Static definition of the EntryDateFrom property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?> 
		    EntryDateFromProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?>("EntryDateFrom");

	    /// <summary>
	    /// Static definition of the EntryDateTo property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?> 
		    EntryDateToProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?>("EntryDateTo");

	    /// <summary>
	    /// Static definition of the CountryCode property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, String> 
		    CountryCodeProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, String>("CountryCode");

	    /// <summary>
	    /// Static definition of the Today property
	    /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public static readonly EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?> 
		    TodayProperty = 
			    new EntityValueProperty<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, DateTime?>("Today");


        #endregion // Public Static Properties

		#region Constructors
		/// <summary>
		/// Static constructor for <see cref="FilterWorkSheetBreederHealthTreatmentView" />
		/// </summary>
		/// <remarks>
		/// Generated from class constructor CodeDomEntityViewGenerator
        /// </remarks>
		static FilterWorkSheetBreederHealthTreatmentView()
		{
            Lists.LookupHealthProtocolPopulationModule.LookupEvents[PopulationsProperty].Initialize += LookupHealthProtocolPopulationModule;

			FreeLineNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);

		}

        /// <summary>
        /// Lookup events initialization for HealthProtocolPopulation
        /// </summary>
		private static void LookupHealthProtocolPopulationModule(object sender, InitializeLookupModuleEventArgs<HealthProtocolPopulationParams> e)
		{
			e.Params.Populations = new List<HealthProtocolPopulation> { 
				                   HealthProtocolPopulation.NotDefined, 
				                   HealthProtocolPopulation.TrialSow, 
				                   HealthProtocolPopulation.Sow 
				                                                                               };
		}

		#endregion // Constructors
		
		#region Initialization of InputProperty and bindings

		/// <summary>
		/// Constructor for <see cref="FilterWorkSheetBreederHealthTreatmentView" />
		/// </summary>
		/// <remarks>
		/// Generated from class constructor CodeDomEntityViewGenerator
		/// </remarks>
		public FilterWorkSheetBreederHealthTreatmentView()
		{
			LookupBatchResultModule.LookupEvents[BatchIdsProperty].Initialize += LookupBatchModuleInitialize;
			LookupVeterinaryProductModule.LookupEvents[VeterinaryProductIdsProperty].Initialize += LookupVeterinaryProductModuleInitialize;
			LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += LookupSowsGroupModuleInitialize;
			LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += LookupHierarchicalLocalizationModuleInitialize;
			LookupHealthProtocolModule.LookupEvents[ProtocolIdsProperty].Initialize += LookupHealthProtocolModuleInitialize;

            IsPeriodSelectedProperty.Changed += IsPeriodSelectedProperty_Changed;

            IsBatchSelectedProperty.Changed += IsBatchSelectedProperty_Changed;

		}

		private void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?> e)
		{
            e.EntityView.BatchIds.Clear();
			e.EntityView.DateFrom = DateTime.Today;
			e.EntityView.DateTo = DateTime.Today.AddDays(6);
		}

		private void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, bool?> e)
		{
			e.EntityView.DateFrom = null;
			e.EntityView.DateTo = null;
		}

        private void LookupHealthProtocolModuleInitialize(object sender, InitializeLookupModuleEventArgs<HealthProtocolParams> e)
		{
			e.Params.IsOnlyVisible = true;
			e.Params.IsVaccine = UpdatingEntity.IsVaccine;
			e.Params.IsNotVaccine = UpdatingEntity.IsNotVaccine;
			e.Params.Populations = new List<HealthProtocolPopulation> {
                                       HealthProtocolPopulation.NotDefined, HealthProtocolPopulation.Boar, HealthProtocolPopulation.Sow
			};
		}

		private void LookupVeterinaryProductModuleInitialize(object sender, InitializeLookupModuleEventArgs<VeterinaryProductParams> e)
		{
			e.Params.OnlyVisible = true;
			e.Params.IsVaccine = UpdatingEntity.IsVaccine;
			e.Params.IsNoVaccine = UpdatingEntity.IsNotVaccine;
		}

        private void LookupBatchModuleInitialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
		{
			e.Params.ProductionUnitId = ProductionUnitId;
			e.Params.Used = true;
			e.Params.Sort = true;

			e.Params.ShowCoveredSow = true;
			e.Params.ShowFarrowingSow = true;
			e.Params.ShowWeanedSow = true;
            e.Params.OnlyLastBatches = true;
			e.Params.BatchesManagementMode = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(ProductionUnitId).BatchesManagementMode;

		}

        private void LookupSowsGroupModuleInitialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitId;
            e.Params.IsActive = true;
        }

        private void LookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			e.Params.ProductionUnitId = ProductionUnitId;
			e.Params.SubStageTypes = new List<SubStageType>
			{
			    SubStageType.Animal
			};
		}

		#endregion
    
        #region Entity Properties


        /// <summary>
        /// Gets or sets the ProductionUnitId.
        /// </summary>
        /// <value>The ProductionUnitId.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.ProductionUnitId
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue(ProductionUnitIdProperty); }
            set { SetValue(ProductionUnitIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsBatchSelected.
        /// </summary>
        /// <value>The IsBatchSelected.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.IsBatchSelected
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsBatchSelected
        {
            get { return GetValue(IsBatchSelectedProperty); }
            set { SetValue(IsBatchSelectedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the BatchIds.
        /// </summary>
        /// <value>The BatchIds.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.BatchIds
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return GetValue(BatchIdsProperty); }
            set { SetValue(BatchIdsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsPeriodSelected.
        /// </summary>
        /// <value>The IsPeriodSelected.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.IsPeriodSelected
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsPeriodSelected
        {
            get { return GetValue(IsPeriodSelectedProperty);  }
            set { SetValue(IsPeriodSelectedProperty,  value); }
        }

        /// <summary>
        /// Gets or sets the DateFrom.
        /// </summary>
        /// <value>The DateFrom.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.DateFrom
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateFrom
        {
            get { return GetValue(DateFromProperty); }
            set { SetValue(DateFromProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DateTo.
        /// </summary>
        /// <value>The DateTo.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.DateTo
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateTo
        {
            get { return GetValue(DateToProperty); }
            set { SetValue(DateToProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsVaccine.
        /// </summary>
        /// <value>The IsVaccine.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.IsVaccine
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsVaccine
        {
            get { return GetValue(IsVaccineProperty); }
            set { SetValue(IsVaccineProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsNotVaccine.
        /// </summary>
        /// <value>The IsNotVaccine.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.IsNotVaccine
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsNotVaccine
        {
            get { return GetValue(IsNotVaccineProperty); }
            set { SetValue(IsNotVaccineProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ProtocolIds.
        /// </summary>
        /// <value>The ProtocolIds.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.ProtocolIds
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> ProtocolIds
        {
            get { return GetValue(ProtocolIdsProperty); }
            set { SetValue(ProtocolIdsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the VeterinaryProductIds.
        /// </summary>
        /// <value>The VeterinaryProductIds.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.VeterinaryProductIds
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> VeterinaryProductIds
        {
            get { return GetValue(VeterinaryProductIdsProperty); }
            set { SetValue(VeterinaryProductIdsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SowsGroupIds.
        /// </summary>
        /// <value>The SowsGroupIds.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.SowsGroupIds
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue(SowsGroupIdsProperty); }
            set { SetValue(SowsGroupIdsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the LocalizationIds.
        /// </summary>
        /// <value>The LocalizationIds.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.LocalizationIds
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get { return GetValue(LocalizationIdsProperty); }
            set { SetValue(LocalizationIdsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FreeLineNumber.
        /// </summary>
        /// <value>The FreeLineNumber.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.FreeLineNumber
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? FreeLineNumber
        {
            get { return GetValue(FreeLineNumberProperty); }
            set { SetValue(FreeLineNumberProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Populations.
        /// </summary>
        /// <value>The Populations.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.Populations
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<HealthProtocolPopulation> Populations
        {
            get { return GetValue(PopulationsProperty); }
            set { SetValue(PopulationsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsExcludedTreated.
        /// </summary>
        /// <value>The IsExcludedTreated.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.IsExcludedTreated
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsExcludedTreated
        {
            get { return GetValue(IsExcludedTreatedProperty); }
            set { SetValue(IsExcludedTreatedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsExcludedToCull.
        /// </summary>
        /// <value>The IsExcludedToCull.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.IsExcludedToCull
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsExcludedToCull
        {
            get { return GetValue(IsExcludedToCullProperty); }
            set { SetValue(IsExcludedToCullProperty, value); }
        }

        /// <summary>
        /// Gets or sets the EntryDateFrom.
        /// </summary>
        /// <value>The EntryDateFrom.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.EntryDateFrom
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDateFrom
        {
            get { return GetValue(EntryDateFromProperty); }
            set { SetValue(EntryDateFromProperty, value); }
        }

        /// <summary>
        /// Gets or sets the EntryDateTo.
        /// </summary>
        /// <value>The EntryDateTo.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.EntryDateTo
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDateTo
        {
            get { return GetValue(EntryDateToProperty); }
            set { SetValue(EntryDateToProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CountryCode.
        /// </summary>
        /// <value>The CountryCode.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.CountryCode
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String CountryCode
        {
            get { return GetValue(CountryCodeProperty); }
            set { SetValue(CountryCodeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Today.
        /// </summary>
        /// <value>The Today.</value>
        /// <remarks>
        /// Generated from property FilterWorkSheetBreederHealthTreatment.Today
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? Today
        {
            get { return GetValue(TodayProperty); }
            set { SetValue(TodayProperty, value); }
        }



		#endregion
    }


}
