using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Preferences;


namespace Lanlavik.Porc.Core.Breeding.Batches.InputBatchShedulePreferenceAverageValue
{
	/// <inheritdoc />
	public class PreferenceAverageValueView : EntityViewBase<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue>
	{
		#region Constructeur

		public PreferenceAverageValueView()
		{
		}

		static PreferenceAverageValueView()
		{
			CoveringFarrowingAverageValueProperty.Changing += CoveringFarrowingAverageValueProperty_Changing;
			AverageAgeInTheWeaningProperty.Changing += AverageAgeInTheWeaningProperty_Changing;
			PreferenceAverageValueViewInstance.Validating += PreferenceAverageValueViewInstance_Validating;
		}

		#endregion

		#region Evenements

		private static void PreferenceAverageValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView> e)
		{
			PreferenceAverageValueView view = e.EntityView;
			BusinessResult<List<PreferenceDefinition>> definitions = ((IObjectProvider)view.Module).InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinitions();

			if (view.CheckBusinessResult(definitions)
				&& view.CheckBusinessResult(PreferenceRule.ValidateEntityMandatory<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue>(definitions.Value, view.UpdatingEntity)))
			{
				view.CheckBusinessResult(PreferenceAverageValueRule.CheckCoveringFarrowingAverageValue(
					view.Entity,
					view.CoveringFarrowingAverageValue,
					UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMin,
					UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax));
				view.CheckBusinessResult(PreferenceAverageValueRule.CheckAverageAgeInTheWeaning(
					view.Entity,
					view.AverageAgeInTheWeaning,
					UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax));
			}
		}

		private static void CoveringFarrowingAverageValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> e)
		{
			e.EntityView.CheckBusinessResult(PreferenceAverageValueRule.CheckCoveringFarrowingAverageValue(
				e.EntityView.Entity,
				e.ProposedValue,
				UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMin,
				UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax));
		}

		private static void AverageAgeInTheWeaningProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> e)
		{
			e.EntityView.CheckBusinessResult(PreferenceAverageValueRule.CheckAverageAgeInTheWeaning(
				e.EntityView.Entity,
				e.ProposedValue,
				UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax));
		}

		#endregion

		#region Proprietes

		#region CoveringFarrowingAverageValue
		/// <summary>
		/// Identifie la propriete «CoveringFarrowingAverageValue» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> CoveringFarrowingAverageValueProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>>("CoveringFarrowingAverageValue");

		/// <summary>
		/// Obtient ou definit la propriété «CoveringFarrowingAverageValue». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Int32> CoveringFarrowingAverageValue
		{
			get { return GetValue(CoveringFarrowingAverageValueProperty); }
			set { SetValue(CoveringFarrowingAverageValueProperty, value); }
		}
		#endregion

		#region AverageAgeInTheEntry
		/// <summary>
		/// Identifie la propriete «AverageAgeInTheEntry» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> AverageAgeInTheEntryProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>>("AverageAgeInTheEntry");

		/// <summary>
		/// Obtient ou definit la propriété «AverageAgeInTheEntry». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Int32> AverageAgeInTheEntry
		{
			get { return GetValue(AverageAgeInTheEntryProperty); }
			set { SetValue(AverageAgeInTheEntryProperty, value); }
		}
		#endregion

		#region AverageAgeInTheWeaning
		/// <summary>
		/// Identifie la propriete «AverageAgeInTheWeaning» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> AverageAgeInTheWeaningProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>>("AverageAgeInTheWeaning");

		/// <summary>
		/// Obtient ou definit la propriété «AverageAgeInTheWeaning». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Int32> AverageAgeInTheWeaning
		{
			get { return GetValue(AverageAgeInTheWeaningProperty); }
			set { SetValue(AverageAgeInTheWeaningProperty, value); }
		}
		#endregion

		#region EntryCoveringIntervalAverageValue
		/// <summary>
		/// Identifie la propriete «EntryCoveringIntervalAverageValue» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> EntryCoveringIntervalAverageValueProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>>("EntryCoveringIntervalAverageValue");

		/// <summary>
		/// Obtient ou definit la propriété «EntryCoveringIntervalAverageValue». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Int32> EntryCoveringIntervalAverageValue
		{
			get { return GetValue(EntryCoveringIntervalAverageValueProperty); }
			set { SetValue(EntryCoveringIntervalAverageValueProperty, value); }
		}
		#endregion

		#region CoveringCoveringIntervalAverageValue
		/// <summary>
		/// Identifie la propriete «CoveringCoveringIntervalAverageValue» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> CoveringCoveringIntervalAverageValueProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>>("CoveringCoveringIntervalAverageValue");

		/// <summary>
		/// Obtient ou definit la propriété «CoveringCoveringIntervalAverageValue». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Int32> CoveringCoveringIntervalAverageValue
		{
			get { return GetValue(CoveringCoveringIntervalAverageValueProperty); }
			set { SetValue(CoveringCoveringIntervalAverageValueProperty, value); }
		}
		#endregion

		#region CoveringUltrasonIntervalAverageValue
		/// <summary>
		/// Identifie la propriete «CoveringUltrasonIntervalAverageValue» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> CoveringUltrasonIntervalAverageValueProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>>("CoveringUltrasonIntervalAverageValue");

		/// <summary>
		/// Obtient ou definit la propriété «CoveringUltrasonIntervalAverageValue». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Int32> CoveringUltrasonIntervalAverageValue
		{
			get { return GetValue(CoveringUltrasonIntervalAverageValueProperty); }
			set { SetValue(CoveringUltrasonIntervalAverageValueProperty, value); }
		}
		#endregion

		#region DoubtfulUltrasonUltrasonIntervalAverageValue
		/// <summary>
		/// Identifie la propriete «DoubtfulUltrasonUltrasonIntervalAverageValue» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> DoubtfulUltrasonUltrasonIntervalAverageValueProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>>("DoubtfulUltrasonUltrasonIntervalAverageValue");

		/// <summary>
		/// Obtient ou definit la propriété «DoubtfulUltrasonUltrasonIntervalAverageValue». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Int32> DoubtfulUltrasonUltrasonIntervalAverageValue
		{
			get { return GetValue(DoubtfulUltrasonUltrasonIntervalAverageValueProperty); }
			set { SetValue(DoubtfulUltrasonUltrasonIntervalAverageValueProperty, value); }
		}
		#endregion

		#region Weaning1stCoveringIntervalAverageValue
		/// <summary>
		/// Identifie la propriete «Weaning1stCoveringIntervalAverageValue» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Decimal>> Weaning1stCoveringIntervalAverageValueProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Decimal>>("Weaning1stCoveringIntervalAverageValue");

		/// <summary>
		/// Obtient ou definit la propriété «Weaning1stCoveringIntervalAverageValue». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Decimal> Weaning1stCoveringIntervalAverageValue
		{
			get { return GetValue(Weaning1stCoveringIntervalAverageValueProperty); }
			set { SetValue(Weaning1stCoveringIntervalAverageValueProperty, value); }
		}
		#endregion

		#region WeaningFertCoveringIntervalAverageValue
		/// <summary>
		/// Identifie la propriete «WeaningFertCoveringIntervalAverageValue» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Decimal>> WeaningFertCoveringIntervalAverageValueProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Decimal>>("WeaningFertCoveringIntervalAverageValue");

		/// <summary>
		/// Obtient ou definit la propriété «WeaningFertCoveringIntervalAverageValue». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Decimal> WeaningFertCoveringIntervalAverageValue
		{
			get { return GetValue(WeaningFertCoveringIntervalAverageValueProperty); }
			set { SetValue(WeaningFertCoveringIntervalAverageValueProperty, value); }
		}
		#endregion

		#region PregnancyDurationForEstimatedWFSICalculation
		/// <summary>
		/// Identifie la propriete «PregnancyDurationForEstimatedWFSICalculation» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>> PregnancyDurationForEstimatedWFSICalculationProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Int32>>("PregnancyDurationForEstimatedWFSICalculation");

		/// <summary>
		/// Obtient ou definit la propriété «PregnancyDurationForEstimatedWFSICalculation». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Int32> PregnancyDurationForEstimatedWFSICalculation
		{
			get { return GetValue(PregnancyDurationForEstimatedWFSICalculationProperty); }
			set { SetValue(PregnancyDurationForEstimatedWFSICalculationProperty, value); }
		}
		#endregion

		#region AverageWeightInTheWeaning
		/// <summary>
		/// Identifie la propriete «AverageWeightInTheWeaning» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Decimal>> AverageWeightInTheWeaningProperty = new EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView, global::System.Nullable<Decimal>>("AverageWeightInTheWeaning");

		/// <summary>
		/// Obtient ou definit la propriété «AverageWeightInTheWeaning». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Decimal> AverageWeightInTheWeaning
		{
			get { return GetValue(AverageWeightInTheWeaningProperty); }
			set { SetValue(AverageWeightInTheWeaningProperty, value); }
		}
		#endregion

		#region PreferenceAverageValueViewInstance
		/// <summary>
		/// Identifie la propriete «PreferenceAverageValueViewInstance» d'une instance de la vue «LanlavikPorcCoreBreedingBatchesInputBatchShedulePreferenceAverageValuePreferenceAverageValueView». 
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView> PreferenceAverageValueViewInstance = new EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue, PreferenceAverageValueView>();
		#endregion

		#endregion
	}

}
