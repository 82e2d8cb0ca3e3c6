using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using UIContext = Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputDefaultValueBreedingFarrowing
{	
	/// <summary>
	/// View of DefaultValueBreedingFarrowing to inform the view model for the UI (which complements this
	/// class with additional supplementary features).
	/// </summary>
	public class DefaultValueBreedingFarrowingView : EntityViewBase<DefaultValueBreedingFarrowing>
	{
		/// <summary>
 	 /// Type of contained entity
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView > DefaultValueBreedingFarrowingViewInstance = new EntityInstanceProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView >( );
		/// <summary>
 	 /// Property FarrowingDate description
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable< System.DateTime > > FarrowingDateProperty = new EntityValueProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable< System.DateTime > >("FarrowingDate");
		/// <summary>
 	 /// Property LivebornAverageWeight description
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable< decimal > > LivebornAverageWeightProperty = new EntityValueProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable< decimal > >("LivebornAverageWeight");
		/// <summary>
 	 /// Property OperatorId description
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable< System.Guid > > OperatorIdProperty = new EntityValueProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable< System.Guid > >("OperatorId");
		/// <summary>
 	 /// Property LocalizationId description
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable< System.Guid > > LocalizationIdProperty = new EntityValueProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable< System.Guid > >("LocalizationId");
		/// <summary>
 	 /// Property SowsGroupIds description
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Guid > SowsGroupIdsProperty = new EntityListPrimitiveProperty < DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Guid >("SowsGroupIds");
		static DefaultValueBreedingFarrowingView()
		{
			#region Lookup SowsGroup
			LookupSowsGroupModule.LookupEvents[(InputPropertyDescriptor)SowsGroupIdsProperty].Initialize += SowsGroupLookup_Initialize;
			#endregion

			#region Events relative to the business rules

			( (ValuePropertyDescriptor<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable<decimal>>)
				LivebornAverageWeightProperty).FixedInteger = true;

			( (ValuePropertyDescriptor<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable<decimal>>)
				LivebornAverageWeightProperty).FixedDecimal = true;

			( (ValuePropertyDescriptor<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable<decimal>>)
				LivebornAverageWeightProperty).FormatText = "#0.00";
			#endregion

			#region Validation : DefaultValueBreedingFarrowing entity instance

			DefaultValueBreedingFarrowingViewInstance.Validating += DefaultValueBreedingFarrowingViewInstance_Validating;

			#endregion

			#region Validation : FarrowingDate

			((UpdatablePropertyDescriptor<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable<System.DateTime>>)FarrowingDateProperty).Changing += FarrowingDateProperty_Changing;

			#endregion

			#region Validation : LivebornAverageWeight

			( (UpdatablePropertyDescriptor<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable<decimal>>)LivebornAverageWeightProperty).Changing += LivebornAverageWeightProperty_Changing;
			
			#endregion
		}

		#region Lookup SowsGroup

		private static void SowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
		{
			e.Params.IsActive = true;
		}

		#endregion

		#region Validation FarrowingDate

		private static void FarrowingDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable<System.DateTime>> e)
		{
			if (e.ProposedValue != null)
			{
				var businessResult = new BusinessResult();

				//Load preference
				var preferenceSpecificationResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
				if (preferenceSpecificationResult.IsSuccess)
				{
					businessResult.Merge(preferenceSpecificationResult);
					businessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceSpecificationResult.Value.FarrowingDateToleranceMax,
							   preferenceSpecificationResult.Value.FarrowingDateToleranceMaxWarning, null));
				}

				e.EntityView.CheckBusinessResult(businessResult);
			}
		}

		#endregion

		#region Validation LivebornAverageWeight

		private static void LivebornAverageWeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView, System.Nullable<decimal>> e)
		{
			e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckDefaultValueWeight(e.ProposedValue, UIContext.DefaultContext.PreferenceLimit));
		}

		#endregion

		#region Validation DefaultValueBreedingFarrowing entity instance

		private static void DefaultValueBreedingFarrowingViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DefaultValueBreedingFarrowing, DefaultValueBreedingFarrowingView> e)
		{
			e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckDefaultValueBreedingFarrowing(e.EntityView.UpdatingEntity, UIContext.DefaultContext.PreferenceLimit));
		}

		#endregion

		/// <summary>
 	 /// Name : FarrowingDate 
	 /// Description : Farrowing date_set or volunteer
	 /// Type : DateTime?
	 /// Requiered : False
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable< System.DateTime > FarrowingDate
		{
			get
			{
				return this.GetValue< System.Nullable< System.DateTime > >( FarrowingDateProperty );
			}
			set
			{
				this.SetValue< System.Nullable< System.DateTime > >( FarrowingDateProperty, value );
			}
		}

		/// <summary>
 	 /// Name : LivebornAverageWeight 
	 /// Description : Average weight of the liveborn piglets
	 /// Type : Decimal?
	 /// Requiered : False
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable< decimal > LivebornAverageWeight
		{
			get
			{
				return this.GetValue< System.Nullable< decimal > >( LivebornAverageWeightProperty );
			}
			set
			{
				this.SetValue< System.Nullable< decimal > >( LivebornAverageWeightProperty, value );
			}
		}

		/// <summary>
 	 /// Name : OperatorId 
	 /// Description : Operator identifier
	 /// Type : Guid?
	 /// Requiered : False
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable< System.Guid > OperatorId
		{
			get
			{
				return this.GetValue< System.Nullable< System.Guid > >( OperatorIdProperty );
			}
			set
			{
				this.SetValue< System.Nullable< System.Guid > >( OperatorIdProperty, value );
			}
		}

		/// <summary>
 	 /// Name : LocalizationId 
	 /// Description : Localization identifier
	 /// Type : Guid?
	 /// Requiered : False
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable< System.Guid > LocalizationId
		{
			get
			{
				return this.GetValue< System.Nullable< System.Guid > >( LocalizationIdProperty );
			}
			set
			{
				this.SetValue< System.Nullable< System.Guid > >( LocalizationIdProperty, value );
			}
		}

		/// <summary>
 	 /// Name : SowsGroupIds 
	 /// Type : IList<Guid>
	 /// Requiered : False
	 /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Collections.Generic.IList< System.Guid > SowsGroupIds
		{
			get
			{
				return this.GetValue< System.Collections.Generic.IList< System.Guid > >( SowsGroupIdsProperty );
			}
			set
			{
				this.SetValue< System.Collections.Generic.IList< System.Guid > >( SowsGroupIdsProperty, value );
			}
		}
	}
}
