namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowing
{
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Administration;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Localizations;
	using Lanlavik.Porc.Core.Company;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Porc.Core.Common.Remarks;
	using Lanlavik.Porc.Core.Thirds;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Lookups.Internal;
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Automation.Peers;

	/// <summary>
	/// The view model representing an instance of the entity <see cref="LogBreedingFarrowing"/>.
	/// </summary>
	public class LogBreedingFarrowingView : EntityViewBase<LogBreedingFarrowing>
	{
		/// <summary>
		/// Gets the value representing the instance of <see cref="LogBreedingFarrowingView"/> for a given <see cref="LogBreedingFarrowingView"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<LogBreedingFarrowing, LogBreedingFarrowingView> LogBreedingFarrowingViewInstance = new EntityInstanceProperty<LogBreedingFarrowing, LogBreedingFarrowingView>();
		
		/// <summary>
		/// Gets the value representing the property <see cref="Id"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Guid> IdProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Guid>("Id");
		
		/// <summary>
		/// Gets the value representing the property <see cref="BreederId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Guid> BreederIdProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Guid>("BreederId");
		
		/// <summary>
		/// Gets the value representing the property <see cref="ProductionUnitId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Guid> ProductionUnitIdProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Guid>("ProductionUnitId");
		
		/// <summary>
		/// Gets the value representing the property <see cref="RegisterNo"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.String> RegisterNoProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.String>("RegisterNo");
		
		/// <summary>
		/// Gets the value representing the property <see cref="AdditionalNo"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.String> AdditionalNoProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.String>("AdditionalNo");
		
		/// <summary>
		/// Gets the value representing the property <see cref="EarTagNo"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.String> EarTagNoProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.String>("EarTagNo");
		
		/// <summary>
		/// Gets the value representing the property <see cref="SpecificNo"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.String> SpecificNoProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.String>("SpecificNo");
		
		/// <summary>
		/// Gets the value representing the property <see cref="BreedId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Guid>> BreedIdProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Guid>>("BreedId");
		
		/// <summary>
		/// Gets the value representing the property <see cref="FarrowingDate"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.DateTime>> FarrowingDateProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.DateTime>>("FarrowingDate");
		
		/// <summary>
		/// Gets the value representing the property <see cref="Parity"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> ParityProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("Parity");
		
		/// <summary>
		/// Gets the value representing the property <see cref="BatchId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Guid>> BatchIdProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Guid>>("BatchId");
		
		/// <summary>
		/// Gets the value representing the property <see cref="LivebornNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> LivebornNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("LivebornNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="StillbornNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> StillbornNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("StillbornNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="TotalBornNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> TotalBornNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("TotalBornNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="MummifiedNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> MummifiedNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("MummifiedNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="MaleLivebornNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> MaleLivebornNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("MaleLivebornNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="FemaleLivebornNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> FemaleLivebornNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("FemaleLivebornNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="AdoptedNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> AdoptedNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("AdoptedNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="RemovedNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> RemovedNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("RemovedNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="DeadNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> DeadNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("DeadNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="KeptNumber"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> KeptNumberProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("KeptNumber");
		
		/// <summary>
		/// Gets the value representing the property <see cref="LivebornTotalWeight"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Decimal>> LivebornTotalWeightProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Decimal>>("LivebornTotalWeight");
		
		/// <summary>
		/// Gets the value representing the property <see cref="LivebornAverageWeight"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Decimal>> LivebornAverageWeightProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Decimal>>("LivebornAverageWeight");
		
		/// <summary>
		/// Gets the value representing the property <see cref="GestationLength"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>> GestationLengthProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Int32>>("GestationLength");
		
		/// <summary>
		/// Gets the value representing the property <see cref="OperatorId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Guid>> OperatorIdProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Guid>>("OperatorId");
		
		/// <summary>
		/// Gets the value representing the property <see cref="LocalizationId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Guid>> LocalizationIdProperty =
			new EntityValueProperty<LogBreedingFarrowing, LogBreedingFarrowingView, System.Nullable<System.Guid>>("LocalizationId");

		/// <summary>
		/// Gets the value representing the property <see cref="RemarkValues"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<LogBreedingFarrowing, LogBreedingFarrowingView, RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> RemarkValuesProperty = new EntityReferenceProperty<LogBreedingFarrowing, LogBreedingFarrowingView, RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("RemarkValues");

		/// <summary>
		/// Gets the value representing the property <see cref="PigletsRemarkValues"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<LogBreedingFarrowing, LogBreedingFarrowingView, RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> PigletsRemarkValuesProperty = new EntityReferenceProperty<LogBreedingFarrowing, LogBreedingFarrowingView, RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("PigletsRemarkValues");

		/// <summary>
		/// Gets the day.
		/// </summary>
		public string DayOfWeek
		{
			get => FarrowingDate?.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat) ?? string.Empty;
		}
		/// <summary>
		/// Gets the RegisterNo to sort.
		/// </summary>
		public string RegisterNoForSort
		{
			get => BreederRule.RegisterNoForSort(RegisterNo);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LogBreedingFarrowingView"/> class.
		/// </summary>
		public LogBreedingFarrowingView() : base()
		{
		}

		static LogBreedingFarrowingView()
		{

			POValuePropertyDescriptorHelper.SetInputProperty(LivebornTotalWeightProperty, POPropertyType.PositiveDecimalTwoDecimalValue);
			POValuePropertyDescriptorHelper.SetInputProperty(LivebornAverageWeightProperty, POPropertyType.PositiveDecimalTwoDecimalValue);
			LookupProductionUnitModule.LookupEvents[ProductionUnitIdProperty].Initialize += LookupProductionUnitModule_Initialize;
			LookupThirdModule.LookupEvents[OperatorIdProperty].Initialize += OperatorIdsLookup_Initialize;
		}
		private static void LookupProductionUnitModule_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams> e)
		{
			e.Params.OnlySiteNumber = true;

		}
		private static void OperatorIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam> e)
		{
			// The lookup is raised with the log row view it is bound to as sender.
			var view = sender as LogBreedingFarrowingView;
			if (view == null)
				return;
			e.Params.FarmId = view.Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
			e.Params.ThirdTypes = new List<Lanlavik.Porc.Core.Thirds.ThirdType> { Lanlavik.Porc.Core.Thirds.ThirdType.Employee, Lanlavik.Porc.Core.Thirds.ThirdType.Interne };
			e.Params.ShowSiteNumber = false;
			e.Params.ShowFirstName = true;
		}
		public string BatchName
		{
			get
			{
				string result = string.Empty;
				if (BatchId.HasValue)
				{
					var response = Module.InstanceFor<Lanlavik.Porc.Core.Breeding.Batches.BatchDataProvider>(Lanlavik.Porc.Core.Breeding.Batches.BatchDataProvider.Description)
						.LoadBatch(UserContext.Current.Specification.Id, this.ProductionUnitId, BatchId.Value);
					if (response.IsSuccess && response.Value != null)
					{
						result = response.Value.Name;
					}
				}
				return result;
			}
		}
		public string LocalizationFullPathCode
		{
			get
			{
				string _Result = string.Empty;
				if (!LocalizationId.IsNullOrEmpty())
				{
					BusinessResult<string> response = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.GetValueOrDefault(), null);
					this.CheckBusinessResult(response);

					_Result = response.IsSuccess ? response.Value : string.Empty;
				}
				return _Result;
			}
		}
		#region Value properties
		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the BreederId.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid BreederId
		{
			get { return GetValue(BreederIdProperty); }
			set { SetValue(BreederIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the ProductionUnitId.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid ProductionUnitId
		{
			get { return GetValue(ProductionUnitIdProperty); }
			set { SetValue(ProductionUnitIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the RegisterNo.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String RegisterNo
		{
			get { return GetValue(RegisterNoProperty); }
			set { SetValue(RegisterNoProperty, value); }
		}

		/// <summary>
		/// Gets or sets the AdditionalNo.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String AdditionalNo
		{
			get { return GetValue(AdditionalNoProperty); }
			set { SetValue(AdditionalNoProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EarTagNo.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String EarTagNo
		{
			get { return GetValue(EarTagNoProperty); }
			set { SetValue(EarTagNoProperty, value); }
		}

		/// <summary>
		/// Gets or sets the SpecificNo.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String SpecificNo
		{
			get { return GetValue(SpecificNoProperty); }
			set { SetValue(SpecificNoProperty, value); }
		}

		/// <summary>
		/// Gets or sets the BreedId.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BreedId
		{
			get { return GetValue(BreedIdProperty); }
			set { SetValue(BreedIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the FarrowingDate.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> FarrowingDate
		{
			get { return GetValue(FarrowingDateProperty); }
			set { SetValue(FarrowingDateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the Parity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> Parity
		{
			get { return GetValue(ParityProperty); }
			set { SetValue(ParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the BatchId.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BatchId
		{
			get { return GetValue(BatchIdProperty); }
			set { SetValue(BatchIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the LivebornNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> LivebornNumber
		{
			get { return GetValue(LivebornNumberProperty); }
			set { SetValue(LivebornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the StillbornNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> StillbornNumber
		{
			get { return GetValue(StillbornNumberProperty); }
			set { SetValue(StillbornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the TotalBornNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> TotalBornNumber
		{
			get { return GetValue(TotalBornNumberProperty); }
			set { SetValue(TotalBornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the MummifiedNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> MummifiedNumber
		{
			get { return GetValue(MummifiedNumberProperty); }
			set { SetValue(MummifiedNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the MaleLivebornNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> MaleLivebornNumber
		{
			get { return GetValue(MaleLivebornNumberProperty); }
			set { SetValue(MaleLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the FemaleLivebornNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> FemaleLivebornNumber
		{
			get { return GetValue(FemaleLivebornNumberProperty); }
			set { SetValue(FemaleLivebornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the AdoptedNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> AdoptedNumber
		{
			get { return GetValue(AdoptedNumberProperty); }
			set { SetValue(AdoptedNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the RemovedNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> RemovedNumber
		{
			get { return GetValue(RemovedNumberProperty); }
			set { SetValue(RemovedNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the DeadNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> DeadNumber
		{
			get { return GetValue(DeadNumberProperty); }
			set { SetValue(DeadNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the KeptNumber.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> KeptNumber
		{
			get { return GetValue(KeptNumberProperty); }
			set { SetValue(KeptNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the LivebornTotalWeight.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Decimal> LivebornTotalWeight
		{
			get { return GetValue(LivebornTotalWeightProperty); }
			set { SetValue(LivebornTotalWeightProperty, value); }
		}

		/// <summary>
		/// Gets or sets the LivebornAverageWeight.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Decimal> LivebornAverageWeight
		{
			get { return GetValue(LivebornAverageWeightProperty); }
			set { SetValue(LivebornAverageWeightProperty, value); }
		}

		/// <summary>
		/// Gets or sets the GestationLength.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> GestationLength
		{
			get { return GetValue(GestationLengthProperty); }
			set { SetValue(GestationLengthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the OperatorId.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> OperatorId
		{
			get { return GetValue(OperatorIdProperty); }
			set { SetValue(OperatorIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the LocalizationId.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LocalizationId
		{
			get { return GetValue(LocalizationIdProperty); }
			set { SetValue(LocalizationIdProperty, value); }
		}

		/// <summary>
		/// Gets the remarks.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView RemarkValues
		{
			get { return GetValue(RemarkValuesProperty); }
		}

		/// <summary>
		/// Gets the remarks.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView PigletsRemarkValues
		{
			get { return GetValue(PigletsRemarkValuesProperty); }
		}
		#endregion
	}
}
