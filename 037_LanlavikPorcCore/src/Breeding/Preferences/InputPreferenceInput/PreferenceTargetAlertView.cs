using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceInput
{
	/// <summary>
	/// PreferenceTargetAlertView view to use for PreferenceTargetAlert input.
	/// </summary>
	public class PreferenceTargetAlertView : EntityViewBase<PreferenceTargetAlert>
	{

#region Properties descriptions
		/// <summary>
		/// Value for PreferenceTargetAlertViewInstance property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<PreferenceTargetAlert, PreferenceTargetAlertView> PreferenceTargetAlertViewInstance = new EntityInstanceProperty<PreferenceTargetAlert, PreferenceTargetAlertView>();

		/// <summary>
		/// Value for FarmFirstFarrowingAgeTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> FarmFirstFarrowingAgeTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("FarmFirstFarrowingAgeTarget");

		/// <summary>
		/// Value for FarmAnnualTurnoverRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> FarmAnnualTurnoverRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("FarmAnnualTurnoverRateTarget");

		/// <summary>
		/// Value for FarmFirstWeaningsRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> FarmFirstWeaningsRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("FarmFirstWeaningsRateTarget");

		/// <summary>
		/// Value for FarmEntryFirstCoveringIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> FarmEntryFirstCoveringIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("FarmEntryFirstCoveringIntervalTarget");

		/// <summary>
		/// Value for FarmFertilizingShiftedFirstCoveringRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> FarmFertilizingShiftedFirstCoveringRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("FarmFertilizingShiftedFirstCoveringRateTarget");

		/// <summary>
		/// Value for FarmAnnualOutputRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> FarmAnnualOutputRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("FarmAnnualOutputRateTarget");

		/// <summary>
		/// Value for FarmParitiesNumberPerReformedSowTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> FarmParitiesNumberPerReformedSowTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("FarmParitiesNumberPerReformedSowTarget");

		/// <summary>
		/// Value for FarmLastWeaningOutputIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> FarmLastWeaningOutputIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("FarmLastWeaningOutputIntervalTarget");

		/// <summary>
		/// Value for FarmLastWeaningOutputIntervalAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> FarmLastWeaningOutputIntervalAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("FarmLastWeaningOutputIntervalAlert");

		/// <summary>
		/// Value for BatchPeriod property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchPeriodProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchPeriod");

		/// <summary>
		/// Value for BatchCoveringNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchCoveringNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchCoveringNumberTarget");

		/// <summary>
		/// Value for BatchCoveredGiltsNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchCoveredGiltsNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchCoveredGiltsNumberTarget");

		/// <summary>
		/// Value for BatchInPigSowsNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchInPigSowsNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchInPigSowsNumberTarget");

		/// <summary>
		/// Value for BatchReturnsToHeatNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchReturnsToHeatNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchReturnsToHeatNumberTarget");

		/// <summary>
		/// Value for BatchFarrowingNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchFarrowingNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchFarrowingNumberTarget");

		/// <summary>
		/// Value for BatchCoveredSowsNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchCoveredSowsNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchCoveredSowsNumberTarget");

		/// <summary>
		/// Value for BatchFertilityRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> BatchFertilityRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("BatchFertilityRateTarget");

		/// <summary>
		/// Value for BatchReturnsToHeatRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> BatchReturnsToHeatRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("BatchReturnsToHeatRateTarget");

		/// <summary>
		/// Value for BatchFarrowingRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> BatchFarrowingRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("BatchFarrowingRateTarget");

		/// <summary>
		/// Value for BatchLivebornNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchLivebornNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchLivebornNumberTarget");

		/// <summary>
		/// Value for BatchTotalBornNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchTotalBornNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchTotalBornNumberTarget");

		/// <summary>
		/// Value for BatchStillbornRateOnTotalBornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> BatchStillbornRateOnTotalBornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("BatchStillbornRateOnTotalBornTarget");

		/// <summary>
		/// Value for BatchMortalityRateOnLivebornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> BatchMortalityRateOnLivebornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("BatchMortalityRateOnLivebornTarget");

		/// <summary>
		/// Value for BatchMortalityRateOnTotalBornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> BatchMortalityRateOnTotalBornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("BatchMortalityRateOnTotalBornTarget");

		/// <summary>
		/// Value for BatchWeanedPigletsNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>> BatchWeanedPigletsNumberTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<int>>("BatchWeanedPigletsNumberTarget");

		/// <summary>
		/// Value for BatchWeanedNumberByYearTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> BatchWeanedNumberByYearTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("BatchWeanedNumberByYearTarget");

		/// <summary>
		/// Value for BatchWeanedSowNumberByYearTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> BatchWeanedSowNumberByYearTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("BatchWeanedSowNumberByYearTarget");

		/// <summary>
		/// Value for BatchCoveringGroupNumberByYearTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> BatchCoveringGroupNumberByYearTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("BatchCoveringGroupNumberByYearTarget");

		/// <summary>
		/// Value for CareerWeaning1stCoveringIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerWeaning1stCoveringIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerWeaning1stCoveringIntervalTarget");

		/// <summary>
		/// Value for CareerWeaning1stCoveringIntervalAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerWeaning1stCoveringIntervalAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerWeaning1stCoveringIntervalAlert");

		/// <summary>
		/// Value for CareerWeaningFertCoveringIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerWeaningFertCoveringIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerWeaningFertCoveringIntervalTarget");

		/// <summary>
		/// Value for CareerWeaningFertCoveringIntervalAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerWeaningFertCoveringIntervalAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerWeaningFertCoveringIntervalAlert");

		/// <summary>
		/// Value for CareerBetweenTwoFarrowingsIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerBetweenTwoFarrowingsIntervalTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerBetweenTwoFarrowingsIntervalTarget");

		/// <summary>
		/// Value for CareerBetweenTwoFarrowingsIntervalAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerBetweenTwoFarrowingsIntervalAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerBetweenTwoFarrowingsIntervalAlert");

		/// <summary>
		/// Value for CareerFertilityRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerFertilityRateTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerFertilityRateTarget");

		/// <summary>
		/// Value for CareerFertilityRateAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerFertilityRateAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerFertilityRateAlert");

		/// <summary>
		/// Value for CareerTotalBornNumberByLitterTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerTotalBornNumberByLitterTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerTotalBornNumberByLitterTarget");

		/// <summary>
		/// Value for CareerTotalBornNumberByLitterAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerTotalBornNumberByLitterAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerTotalBornNumberByLitterAlert");

		/// <summary>
		/// Value for CareerLivebornNumberByLitterTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerLivebornNumberByLitterTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerLivebornNumberByLitterTarget");

		/// <summary>
		/// Value for CareerLivebornNumberByLitterAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerLivebornNumberByLitterAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerLivebornNumberByLitterAlert");

		/// <summary>
		/// Value for CareerWeanedPigletsNumberByLitterTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerWeanedPigletsNumberByLitterTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerWeanedPigletsNumberByLitterTarget");

		/// <summary>
		/// Value for CareerWeanedPigletsNumberByLitterAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerWeanedPigletsNumberByLitterAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerWeanedPigletsNumberByLitterAlert");

		/// <summary>
		/// Value for CareerAverageWeightWeanedPigletTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerAverageWeightWeanedPigletTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerAverageWeightWeanedPigletTarget");

		/// <summary>
		/// Value for CareerAverageWeightWeanedPigletAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerAverageWeightWeanedPigletAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerAverageWeightWeanedPigletAlert");

		/// <summary>
		/// Value for CareerStillbornNumberByLitterTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerStillbornNumberByLitterTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerStillbornNumberByLitterTarget");

		/// <summary>
		/// Value for CareerStillbornNumberByLitterAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerStillbornNumberByLitterAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerStillbornNumberByLitterAlert");

		/// <summary>
		/// Value for CareerStillbornRateOnTotalBornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerStillbornRateOnTotalBornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerStillbornRateOnTotalBornTarget");

		/// <summary>
		/// Value for CareerStillbornRateOnTotalBornAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerStillbornRateOnTotalBornAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerStillbornRateOnTotalBornAlert");

		/// <summary>
		/// Value for CareerMortalityRateOnTotalBornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerMortalityRateOnTotalBornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerMortalityRateOnTotalBornTarget");

		/// <summary>
		/// Value for CareerMortalityRateOnTotalBornAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerMortalityRateOnTotalBornAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerMortalityRateOnTotalBornAlert");

		/// <summary>
		/// Value for CareerMortalityRateOnLivebornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerMortalityRateOnLivebornTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerMortalityRateOnLivebornTarget");

		/// <summary>
		/// Value for CareerMortalityRateOnLivebornAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerMortalityRateOnLivebornAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerMortalityRateOnLivebornAlert");

		/// <summary>
		/// Value for CareerWeanedNumberBySowByYearTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerWeanedNumberBySowByYearTargetProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerWeanedNumberBySowByYearTarget");

		/// <summary>
		/// Value for CareerWeanedNumberBySowByYearAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>> CareerWeanedNumberBySowByYearAlertProperty = new EntityValueProperty<PreferenceTargetAlert, PreferenceTargetAlertView, Nullable<decimal>>("CareerWeanedNumberBySowByYearAlert");

#endregion Properties descriptions

#region Properties
		/// <summary>
		/// FarmFirstFarrowingAgeTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> FarmFirstFarrowingAgeTarget
		{
			get
			{
				return GetValue<Nullable<int>> (FarmFirstFarrowingAgeTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(FarmFirstFarrowingAgeTargetProperty, value);
			}
		}

		/// <summary>
		/// FarmAnnualTurnoverRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> FarmAnnualTurnoverRateTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (FarmAnnualTurnoverRateTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(FarmAnnualTurnoverRateTargetProperty, value);
			}
		}

		/// <summary>
		/// FarmFirstWeaningsRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> FarmFirstWeaningsRateTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (FarmFirstWeaningsRateTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(FarmFirstWeaningsRateTargetProperty, value);
			}
		}

		/// <summary>
		/// FarmEntryFirstCoveringIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> FarmEntryFirstCoveringIntervalTarget
		{
			get
			{
				return GetValue<Nullable<int>> (FarmEntryFirstCoveringIntervalTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(FarmEntryFirstCoveringIntervalTargetProperty, value);
			}
		}

		/// <summary>
		/// FarmFertilizingShiftedFirstCoveringRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> FarmFertilizingShiftedFirstCoveringRateTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (FarmFertilizingShiftedFirstCoveringRateTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(FarmFertilizingShiftedFirstCoveringRateTargetProperty, value);
			}
		}

		/// <summary>
		/// FarmAnnualOutputRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> FarmAnnualOutputRateTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (FarmAnnualOutputRateTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(FarmAnnualOutputRateTargetProperty, value);
			}
		}

		/// <summary>
		/// FarmParitiesNumberPerReformedSowTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> FarmParitiesNumberPerReformedSowTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (FarmParitiesNumberPerReformedSowTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(FarmParitiesNumberPerReformedSowTargetProperty, value);
			}
		}

		/// <summary>
		/// FarmLastWeaningOutputIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> FarmLastWeaningOutputIntervalTarget
		{
			get
			{
				return GetValue<Nullable<int>> (FarmLastWeaningOutputIntervalTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(FarmLastWeaningOutputIntervalTargetProperty, value);
			}
		}

		/// <summary>
		/// FarmLastWeaningOutputIntervalAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> FarmLastWeaningOutputIntervalAlert
		{
			get
			{
				return GetValue<Nullable<int>> (FarmLastWeaningOutputIntervalAlertProperty);
			}
			set
			{
				SetValue<Nullable<int>>(FarmLastWeaningOutputIntervalAlertProperty, value);
			}
		}

		/// <summary>
		/// BatchPeriod property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchPeriod
		{
			get
			{
				return GetValue<Nullable<int>> (BatchPeriodProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchPeriodProperty, value);
			}
		}

		/// <summary>
		/// BatchCoveringNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchCoveringNumberTarget
		{
			get
			{
				return GetValue<Nullable<int>> (BatchCoveringNumberTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchCoveringNumberTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchCoveredGiltsNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchCoveredGiltsNumberTarget
		{
			get
			{
				return GetValue<Nullable<int>> (BatchCoveredGiltsNumberTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchCoveredGiltsNumberTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchInPigSowsNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchInPigSowsNumberTarget
		{
			get
			{
				return GetValue<Nullable<int>> (BatchInPigSowsNumberTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchInPigSowsNumberTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchReturnsToHeatNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchReturnsToHeatNumberTarget
		{
			get
			{
				return GetValue<Nullable<int>> (BatchReturnsToHeatNumberTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchReturnsToHeatNumberTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchFarrowingNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchFarrowingNumberTarget
		{
			get
			{
				return GetValue<Nullable<int>> (BatchFarrowingNumberTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchFarrowingNumberTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchCoveredSowsNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchCoveredSowsNumberTarget
		{
			get
			{
				return GetValue<Nullable<int>> (BatchCoveredSowsNumberTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchCoveredSowsNumberTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchFertilityRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> BatchFertilityRateTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (BatchFertilityRateTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(BatchFertilityRateTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchReturnsToHeatRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> BatchReturnsToHeatRateTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (BatchReturnsToHeatRateTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(BatchReturnsToHeatRateTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchFarrowingRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> BatchFarrowingRateTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (BatchFarrowingRateTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(BatchFarrowingRateTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchLivebornNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchLivebornNumberTarget
		{
			get
			{
				return GetValue<Nullable<int>> (BatchLivebornNumberTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchLivebornNumberTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchTotalBornNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchTotalBornNumberTarget
		{
			get
			{
				return GetValue<Nullable<int>> (BatchTotalBornNumberTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchTotalBornNumberTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchStillbornRateOnTotalBornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> BatchStillbornRateOnTotalBornTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (BatchStillbornRateOnTotalBornTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(BatchStillbornRateOnTotalBornTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchMortalityRateOnLivebornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> BatchMortalityRateOnLivebornTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (BatchMortalityRateOnLivebornTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(BatchMortalityRateOnLivebornTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchMortalityRateOnTotalBornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> BatchMortalityRateOnTotalBornTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (BatchMortalityRateOnTotalBornTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(BatchMortalityRateOnTotalBornTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchWeanedPigletsNumberTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> BatchWeanedPigletsNumberTarget
		{
			get
			{
				return GetValue<Nullable<int>> (BatchWeanedPigletsNumberTargetProperty);
			}
			set
			{
				SetValue<Nullable<int>>(BatchWeanedPigletsNumberTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchWeanedNumberByYearTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> BatchWeanedNumberByYearTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (BatchWeanedNumberByYearTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(BatchWeanedNumberByYearTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchWeanedSowNumberByYearTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> BatchWeanedSowNumberByYearTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (BatchWeanedSowNumberByYearTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(BatchWeanedSowNumberByYearTargetProperty, value);
			}
		}

		/// <summary>
		/// BatchCoveringGroupNumberByYearTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> BatchCoveringGroupNumberByYearTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (BatchCoveringGroupNumberByYearTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(BatchCoveringGroupNumberByYearTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerWeaning1stCoveringIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerWeaning1stCoveringIntervalTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerWeaning1stCoveringIntervalTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerWeaning1stCoveringIntervalTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerWeaning1stCoveringIntervalAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerWeaning1stCoveringIntervalAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerWeaning1stCoveringIntervalAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerWeaning1stCoveringIntervalAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerWeaningFertCoveringIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerWeaningFertCoveringIntervalTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerWeaningFertCoveringIntervalTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerWeaningFertCoveringIntervalTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerWeaningFertCoveringIntervalAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerWeaningFertCoveringIntervalAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerWeaningFertCoveringIntervalAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerWeaningFertCoveringIntervalAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerBetweenTwoFarrowingsIntervalTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerBetweenTwoFarrowingsIntervalTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerBetweenTwoFarrowingsIntervalTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerBetweenTwoFarrowingsIntervalTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerBetweenTwoFarrowingsIntervalAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerBetweenTwoFarrowingsIntervalAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerBetweenTwoFarrowingsIntervalAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerBetweenTwoFarrowingsIntervalAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerFertilityRateTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerFertilityRateTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerFertilityRateTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerFertilityRateTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerFertilityRateAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerFertilityRateAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerFertilityRateAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerFertilityRateAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerTotalBornNumberByLitterTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerTotalBornNumberByLitterTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerTotalBornNumberByLitterTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerTotalBornNumberByLitterTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerTotalBornNumberByLitterAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerTotalBornNumberByLitterAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerTotalBornNumberByLitterAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerTotalBornNumberByLitterAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerLivebornNumberByLitterTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerLivebornNumberByLitterTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerLivebornNumberByLitterTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerLivebornNumberByLitterTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerLivebornNumberByLitterAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerLivebornNumberByLitterAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerLivebornNumberByLitterAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerLivebornNumberByLitterAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerWeanedPigletsNumberByLitterTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerWeanedPigletsNumberByLitterTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerWeanedPigletsNumberByLitterTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerWeanedPigletsNumberByLitterTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerWeanedPigletsNumberByLitterAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerWeanedPigletsNumberByLitterAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerWeanedPigletsNumberByLitterAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerWeanedPigletsNumberByLitterAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerAverageWeightWeanedPigletTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerAverageWeightWeanedPigletTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerAverageWeightWeanedPigletTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerAverageWeightWeanedPigletTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerAverageWeightWeanedPigletAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerAverageWeightWeanedPigletAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerAverageWeightWeanedPigletAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerAverageWeightWeanedPigletAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerStillbornNumberByLitterTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerStillbornNumberByLitterTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerStillbornNumberByLitterTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerStillbornNumberByLitterTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerStillbornNumberByLitterAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerStillbornNumberByLitterAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerStillbornNumberByLitterAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerStillbornNumberByLitterAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerStillbornRateOnTotalBornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerStillbornRateOnTotalBornTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerStillbornRateOnTotalBornTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerStillbornRateOnTotalBornTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerStillbornRateOnTotalBornAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerStillbornRateOnTotalBornAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerStillbornRateOnTotalBornAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerStillbornRateOnTotalBornAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerMortalityRateOnTotalBornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerMortalityRateOnTotalBornTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerMortalityRateOnTotalBornTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerMortalityRateOnTotalBornTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerMortalityRateOnTotalBornAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerMortalityRateOnTotalBornAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerMortalityRateOnTotalBornAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerMortalityRateOnTotalBornAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerMortalityRateOnLivebornTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerMortalityRateOnLivebornTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerMortalityRateOnLivebornTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerMortalityRateOnLivebornTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerMortalityRateOnLivebornAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerMortalityRateOnLivebornAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerMortalityRateOnLivebornAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerMortalityRateOnLivebornAlertProperty, value);
			}
		}

		/// <summary>
		/// CareerWeanedNumberBySowByYearTarget property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerWeanedNumberBySowByYearTarget
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerWeanedNumberBySowByYearTargetProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerWeanedNumberBySowByYearTargetProperty, value);
			}
		}

		/// <summary>
		/// CareerWeanedNumberBySowByYearAlert property
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> CareerWeanedNumberBySowByYearAlert
		{
			get
			{
				return GetValue<Nullable<decimal>> (CareerWeanedNumberBySowByYearAlertProperty);
			}
			set
			{
				SetValue<Nullable<decimal>>(CareerWeanedNumberBySowByYearAlertProperty, value);
			}
		}
#endregion
	}
}
