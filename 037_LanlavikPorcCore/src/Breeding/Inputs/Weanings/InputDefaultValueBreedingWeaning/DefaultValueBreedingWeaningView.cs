using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputDefaultValueBreedingWeaning
{
	/// <summary>
	/// Provides a display of <see cref="Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputDefaultValueBreedingWeaning.DefaultValueBreedingWeaning" />.
	/// </summary>
	public class DefaultValueBreedingWeaningView
		: EntityViewBase<DefaultValueBreedingWeaning>
	{
		/// <summary>
		/// Instance of the view element
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView> DefaultValueBreedingWeaningViewInstance = new EntityInstanceProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView>();

		/// <summary>
		/// Description of element <see cref="DefaultValueBreedingWeaning.WeaningDate"/> (<see cref="DefaultValueBreedingWeaningView.WeaningDate"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, System.Nullable<System.DateTime>> WeaningDateProperty = new EntityValueProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, System.Nullable<System.DateTime>>("WeaningDate");

		/// <summary>
		/// Description of element <see cref="DefaultValueBreedingWeaning.WeanedAverageWeight"/> (<see cref="DefaultValueBreedingWeaningView.WeanedAverageWeight"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, System.Nullable<decimal>> WeanedAverageWeightProperty = new EntityValueProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, System.Nullable<decimal>>("WeanedAverageWeight");

		/// <summary>
		/// Description of element <see cref="DefaultValueBreedingWeaning.WeaningOperatorId"/> (<see cref="DefaultValueBreedingWeaningView.WeaningOperatorId"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, System.Nullable<Guid>> WeaningOperatorIdProperty = new EntityValueProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, System.Nullable<Guid>>("WeaningOperatorId");

		/// <summary>
		/// Description of element <see cref="DefaultValueBreedingWeaning.LocalizationId"/> (<see cref="DefaultValueBreedingWeaningView.LocalizationId"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, System.Nullable<Guid>> LocalizationIdProperty = new EntityValueProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, System.Nullable<Guid>>("LocalizationId");

		/// <summary>
		/// Description of element <see cref="DefaultValueBreedingWeaning.SowsGroupIds"/> (<see cref="DefaultValueBreedingWeaningView.SowsGroupIds"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, Guid>("SowsGroupIds");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		static DefaultValueBreedingWeaningView() {
			DefaultValueBreedingWeaningViewInstance.Validating += DefaultValueBreedingWeaningViewInstance_Validating;
			LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;
			WeaningDateProperty.Changing += WeaningDateProperty_Changing;
			WeanedAverageWeightProperty.FixedInteger = true;
			WeanedAverageWeightProperty.FixedDecimal = true;
			WeanedAverageWeightProperty.FormatText = "#0.00";
			WeanedAverageWeightProperty.MinValue = 0;
			WeanedAverageWeightProperty.MaxValue = 1000;
		}
		#region Properties
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> WeaningDate {
			get {
				return GetValue(WeaningDateProperty);
			}
			set {
				SetValue(WeaningDateProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> WeanedAverageWeight {
			get {
				return GetValue(WeanedAverageWeightProperty);
			}
			set {
				SetValue(WeanedAverageWeightProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Guid> WeaningOperatorId {
			get {
				return GetValue(WeaningOperatorIdProperty);
			}
			set {
				SetValue(WeaningOperatorIdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Guid> LocalizationId {
			get {
				return GetValue(LocalizationIdProperty);
			}
			set {
				SetValue(LocalizationIdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<System.Guid> SowsGroupIds {
			get {
				return GetValue(SowsGroupIdsProperty);
			}
			set {
				SetValue(SowsGroupIdsProperty, value);
			}
		}
		#endregion

		#region Methods

		#region InstanceMethods
		static void DefaultValueBreedingWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView> e) {
			e.EntityView.CheckBusinessResult(BreedingWeaningRule.CheckDefaultValueBreedingWeaning(e.EntityView.UpdatingEntity, BreedingPreferenceContext.DefaultContext.PreferenceLimit));
		}
		#endregion

		#region PropertyEvents
		static void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e) {
			e.Params.IsActive = true;
		}

		static void WeaningDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingWeaning, DefaultValueBreedingWeaningView, System.Nullable<System.DateTime>> e) {
			if (e.ProposedValue != null) {
				BusinessResult result = new BusinessResult();
				BusinessResult<PreferenceSpecification> resultPreferenceSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
				if (resultPreferenceSpecification.IsSuccess) {
					//Merge result of first call
					result.Merge(resultPreferenceSpecification);

					//Launch check
					result.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, resultPreferenceSpecification.Value.WeaningDateToleranceMax, resultPreferenceSpecification.Value.WeaningDateToleranceMaxWarning, null));
				}

				e.EntityView.CheckBusinessResult(result);
			}
		}
		#endregion
		#endregion
	}
}
