using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Breeding.SowSheets.Filters;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters
{
	#region FilteredSowView
	public class FilteredSowView : EntityViewBase<FilteredSow>
	{
		#region Properties

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<FilteredSow, FilteredSowView>
			FilteredSowViewInstance = new EntityInstanceProperty<FilteredSow, FilteredSowView>();

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid SowId
		{
			get { return GetValue<System.Guid>(SowIdProperty); }
			set { SetValue<System.Guid>(SowIdProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Guid>
			SowIdProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Guid>( "SowId" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get { return GetValue<string>(RegisterNoProperty); }
			set { SetValue<string>(RegisterNoProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, string>
			RegisterNoProperty = new EntityValueProperty<FilteredSow, FilteredSowView, string>( "RegisterNo" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get { return GetValue<string>(AdditionalNoProperty); }
			set { SetValue<string>(AdditionalNoProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, string>
			AdditionalNoProperty = new EntityValueProperty<FilteredSow, FilteredSowView, string>( "AdditionalNo" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EarTagNo
		{
			get { return GetValue<string>(EarTagNoProperty); }
			set { SetValue<string>(EarTagNoProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, string>
			EarTagNoProperty = new EntityValueProperty<FilteredSow, FilteredSowView, string>( "EarTagNo" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string SpecificNo
		{
			get { return GetValue<string>(SpecificNoProperty); }
			set { SetValue<string>(SpecificNoProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, string>
			SpecificNoProperty = new EntityValueProperty<FilteredSow, FilteredSowView, string>( "SpecificNo" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> LastEventLastParityDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(LastEventLastParityDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(LastEventLastParityDateProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.DateTime>>
			LastEventLastParityDateProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.DateTime>>( "LastEventLastParityDate" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<BreedingEventKind> LastEventLastParityKind
		{
			get { return GetValue<System.Nullable<BreedingEventKind>>(LastEventLastParityKindProperty); }
			set { SetValue<System.Nullable<BreedingEventKind>>(LastEventLastParityKindProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<BreedingEventKind>>
			LastEventLastParityKindProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<BreedingEventKind>>( "LastEventLastParityKind" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<BreedingEventNature> LastEventLastParityNature
		{
			get { return GetValue<System.Nullable<BreedingEventNature>>(LastEventLastParityNatureProperty); }
			set { SetValue<System.Nullable<BreedingEventNature>>(LastEventLastParityNatureProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<BreedingEventNature>>
			LastEventLastParityNatureProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<BreedingEventNature>>( "LastEventLastParityNature" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> LastEventLastParityParity
		{
			get { return GetValue<System.Nullable<int>>(LastEventLastParityParityProperty); }
			set { SetValue<System.Nullable<int>>(LastEventLastParityParityProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<int>>
			LastEventLastParityParityProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<int>>( "LastEventLastParityParity" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LastEventLastParityBatchId
		{
			get { return GetValue<System.Nullable<System.Guid>>(LastEventLastParityBatchIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(LastEventLastParityBatchIdProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.Guid>>
			LastEventLastParityBatchIdProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.Guid>>( "LastEventLastParityBatchId" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> EntryDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(EntryDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.DateTime>>
			EntryDateProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.DateTime>>( "EntryDate" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> EntryParity
		{
			get { return GetValue<System.Nullable<int>>(EntryParityProperty); }
			set { SetValue<System.Nullable<int>>(EntryParityProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<int>>
			EntryParityProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<int>>( "EntryParity" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> OutputDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(OutputDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(OutputDateProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.DateTime>>
			OutputDateProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.DateTime>>( "OutputDate" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<BreedingEventNature> OutputNature
		{
			get { return GetValue<System.Nullable<BreedingEventNature>>(OutputNatureProperty); }
			set { SetValue<System.Nullable<BreedingEventNature>>(OutputNatureProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<BreedingEventNature>>
			OutputNatureProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<BreedingEventNature>>( "OutputNature" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> ExistCovering
		{
			get { return GetValue<System.Nullable<bool>>(ExistCoveringProperty); }
			set { SetValue<System.Nullable<bool>>(ExistCoveringProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<bool>>
			ExistCoveringProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<bool>>( "ExistCovering" );

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LocalizationId
		{
			get { return GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.Guid>>
			LocalizationIdProperty = new EntityValueProperty<FilteredSow, FilteredSowView, System.Nullable<System.Guid>>( "LocalizationId" );

		[DependOnAttribute( "LastEventLastParityBatchId" )]
		public string LastEventLastParityBatchName
		{
			get
			{
				if ( GuidHelper.IsNullOrEmpty( LastEventLastParityBatchId ) )
				{
					return string.Empty;
				}

				String _Result = string.Empty;
				BusinessResult<Lanlavik.Porc.Core.Breeding.Batches.Batch> _BusinessLoadBatch = Module.InstanceFor<Lanlavik.Porc.Core.Breeding.Batches.BatchDataProvider>( Lanlavik.Porc.Core.Breeding.Batches.BatchDataProvider.Description ).LoadBatch(
					Lanlavik.Porc.Core.UserContext.Current.Specification.Id,
					Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>( Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description ).CurrentNavigationContext.ProductionUnitId.Value,
					LastEventLastParityBatchId.Value
				);
				this.CheckBusinessResult( _BusinessLoadBatch );
				if ( _BusinessLoadBatch.IsSuccess )
				{
					_Result = _BusinessLoadBatch.Value.Name;
				}
				return _Result;
			}
		}

		[DependOnAttribute( "EntryDate" )]
		[DependOnAttribute( "LastEventLastParityDate" )]
		[DependOnAttribute( "LastEventLastParityKind" )]
		[DependOnAttribute( "LastEventLastParityNature" )]
		[DependOnAttribute( "OutputDate" )]
		[DependOnAttribute( "OutputNature" )]
		public string LastEventKindDisplay
		{
			get
			{
				return BreederRule.GetLastEventKindLabel(
					EntryDate.Value,
					LastEventLastParityDate,
					LastEventLastParityKind,
					LastEventLastParityNature,
					OutputDate,
					OutputNature );
			}
		}

		[DependOnAttribute( "EntryParity" )]
		[DependOnAttribute( "LastEventLastParityParity" )]
		public int LastEventParity
		{
			get
			{
				return SowRule.GetParity(
					EntryParity.GetValueOrDefault( 0 ),
					LastEventLastParityParity );
			}
		}

		[DependOnAttribute( "EntryParity" )]
		[DependOnAttribute( "LastEventLastParityParity" )]
		[DependOnAttribute( "ExistCovering" )]
		public string LastEventParityDisplay
		{
			get
			{
				return SowRule.GetParityLabel(
					EntryParity.GetValueOrDefault( 0 ),
					LastEventLastParityParity,
					ExistCovering.GetValueOrDefault( false ) );
			}
		}

		[DependOnAttribute( "EntryParity" )]
		[DependOnAttribute( "LastEventLastParityParity" )]
		[DependOnAttribute( "ExistCovering" )]
		public Nullable<int> ParityForSort
		{
			get
			{
				return SowRule.GetParityForSort(
					EntryParity,
					LastEventLastParityParity,
					ExistCovering );
			}
		}

		[DependOnAttribute( "EntryDate" )]
		[DependOnAttribute( "LastEventLastParityDate" )]
		public Nullable<DateTime> LastEventDateDisplay
		{
			get
			{
				return BreederRule.GetLastEventDate(
					EntryDate.Value,
					LastEventLastParityDate,
					OutputDate );
			}
		}

		[DependOnAttribute( "RegisterNo" )]
		public string RegisterNoForSort
		{
			get
			{
				return BreederRule.RegisterNoForSort( RegisterNo );
			}
		}

		public String LocalizationFullPathCode
		{
			get
			{
				String _Result = String.Empty;
				if ( !GuidHelper.IsNullOrEmpty( LocalizationId ) )
				{
					BusinessResult<String> _BusinessGetFullPathCode = Module.InstanceFor<LocalizationDataProvider>( LocalizationDataProvider.Description ).GetFullPathCode(
						LocalizationId.GetValueOrDefault(),
						null
					);
					CheckBusinessResult( _BusinessGetFullPathCode );
					_Result = _BusinessGetFullPathCode.IsSuccess ? _BusinessGetFullPathCode.Value : String.Empty;
				}
				return _Result;
			}
		}

		#endregion Properties

		public FilteredSowView() : base()
		{
		}
	}
	#endregion FilteredSowView
}

namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters
{
	#region FilterSowSheetView
	public class FilterSowSheetView : EntityViewBase<Lanlavik.Porc.Core.Breeding.SowSheets.FilterSowSheet>
	{
		#region Properties

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.SowSheets.FilterSowSheet, FilterSowSheetView>
			FilterSowSheetViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.SowSheets.FilterSowSheet, FilterSowSheetView>();

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<FilteredSowView> FilteredSows
		{
			get { return GetValue<ListView<FilteredSowView>>(FilteredSowsProperty); }
		}

		[GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<Lanlavik.Porc.Core.Breeding.SowSheets.FilterSowSheet, FilterSowSheetView, Lanlavik.Porc.Core.Breeding.FilteredSow, FilteredSowView>
			FilteredSowsProperty = new EntityListProperty<Lanlavik.Porc.Core.Breeding.SowSheets.FilterSowSheet, FilterSowSheetView, Lanlavik.Porc.Core.Breeding.FilteredSow, FilteredSowView>( "FilteredSows" );

		#endregion Properties

		public FilterSowSheetView() : base()
		{
		}
	}
	#endregion FilterSowSheetView
}
