namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    
    
    /// <summary>
    /// View for PeriodResultCriterion, instances of this class are connected to WPF visual elements
    /// </summary>
    public partial class PeriodResultCriterionView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion>
    {
        /// <summary>
        /// Holds reference to the PeriodResultCriterionView view instance for the PeriodResultCriterion entity model instance
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView> PeriodResultCriterionViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView>();
        
        /// <summary>
        /// Holds View Property description for the ProductionUnitId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<System.Guid>> ProductionUnitIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<System.Guid>>("ProductionUnitId");
        
        /// <summary>
        /// Holds View Property description for the StartDate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<System.DateTime>> StartDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<System.DateTime>>("StartDate");
        
        /// <summary>
        /// Holds View Property description for the EndDate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<System.DateTime>> EndDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<System.DateTime>>("EndDate");
        
        /// <summary>
        /// Holds View Property description for the Classe
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, string> ClasseProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, string>("Classe");
        
        /// <summary>
        /// Holds View Property description for the NumberEntriesFemale
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberEntriesFemaleProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberEntriesFemale");
        
        /// <summary>
        /// Holds View Property description for the NumberEntriesGilt
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberEntriesGiltProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberEntriesGilt");
        
        /// <summary>
        /// Holds View Property description for the NumberEntriesSow
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberEntriesSowProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberEntriesSow");
        
        /// <summary>
        /// Holds View Property description for the AnnualTurnoverRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AnnualTurnoverRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AnnualTurnoverRate");
        
        /// <summary>
        /// Holds View Property description for the NumberOfFemalesPresent
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberOfFemalesPresentProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberOfFemalesPresent");
        
        /// <summary>
        /// Holds View Property description for the NumberOfUnproductiveDaysPerSow
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberOfUnproductiveDaysPerSowProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberOfUnproductiveDaysPerSow");
        
        /// <summary>
        /// Holds View Property description for the NumberOfUnproductiveDaysPerSowPerYear
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberOfUnproductiveDaysPerSowPerYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberOfUnproductiveDaysPerSowPerYear");
        
        /// <summary>
        /// Holds View Property description for the NumberOfUnproductiveDaysPerWeaning
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberOfUnproductiveDaysPerWeaningProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberOfUnproductiveDaysPerWeaning");
        
        /// <summary>
        /// Holds View Property description for the StatusNumberOfSowsInProduction
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>> StatusNumberOfSowsInProductionProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>>("StatusNumberOfSowsInProduction");
        
        /// <summary>
        /// Holds View Property description for the NumberOfSowsInProduction
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberOfSowsInProductionProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberOfSowsInProduction");
        
        /// <summary>
        /// Holds View Property description for the SowsInProductionOnFemalesPresentRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> SowsInProductionOnFemalesPresentRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("SowsInProductionOnFemalesPresentRate");
        
        /// <summary>
        /// Holds View Property description for the NumberOfGiltsPresent
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberOfGiltsPresentProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberOfGiltsPresent");
        
        /// <summary>
        /// Holds View Property description for the NumberEntriesMale
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberEntriesMaleProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberEntriesMale");
        
        /// <summary>
        /// Holds View Property description for the NumberOfMalesPresent
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberOfMalesPresentProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberOfMalesPresent");
        
        /// <summary>
        /// Holds View Property description for the StatusNumberWeanedByPerProductiveSowPerYear
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>> StatusNumberWeanedByPerProductiveSowPerYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>>("StatusNumberWeanedByPerProductiveSowPerYear");
        
        /// <summary>
        /// Holds View Property description for the NumberWeanedByPerProductiveSowPerYear
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberWeanedByPerProductiveSowPerYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberWeanedByPerProductiveSowPerYear");
        
        /// <summary>
        /// Holds View Property description for the NumberWeaningsPerProductiveSowPerYear
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberWeaningsPerProductiveSowPerYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberWeaningsPerProductiveSowPerYear");
        
        /// <summary>
        /// Holds View Property description for the StatusNumberWeanedByPerPresentSowPerYear
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>> StatusNumberWeanedByPerPresentSowPerYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>>("StatusNumberWeanedByPerPresentSowPerYear");
        
        /// <summary>
        /// Holds View Property description for the NumberWeanedByPerPresentSowPerYear
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberWeanedByPerPresentSowPerYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberWeanedByPerPresentSowPerYear");
        
        /// <summary>
        /// Holds View Property description for the StatusNumberWeanedByPerSowInProductionPerYear
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>> StatusNumberWeanedByPerSowInProductionPerYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>>("StatusNumberWeanedByPerSowInProductionPerYear");
        
        /// <summary>
        /// Holds View Property description for the NumberWeanedByPerSowInProductionPerYear
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberWeanedByPerSowInProductionPerYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberWeanedByPerSowInProductionPerYear");
        
        /// <summary>
        /// Holds View Property description for the NumberWeaningsPerSowInProductionPerYear
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberWeaningsPerSowInProductionPerYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberWeaningsPerSowInProductionPerYear");
        
        /// <summary>
        /// Holds View Property description for the NumberEarlyAbortions
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberEarlyAbortionsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberEarlyAbortions");
        
        /// <summary>
        /// Holds View Property description for the NumberRuntsPerEarlyAbortion
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberRuntsPerEarlyAbortionProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberRuntsPerEarlyAbortion");
        
        /// <summary>
        /// Holds View Property description for the NumberLateAbortions
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberLateAbortionsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberLateAbortions");
        
        /// <summary>
        /// Holds View Property description for the NumberRuntsPerLateAbortion
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberRuntsPerLateAbortionProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberRuntsPerLateAbortion");
        
        /// <summary>
        /// Holds View Property description for the NumberAbortions
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberAbortionsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberAbortions");
        
        /// <summary>
        /// Holds View Property description for the NumberRuntsPerAbortion
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberRuntsPerAbortionProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberRuntsPerAbortion");
        
        /// <summary>
        /// Holds View Property description for the NumberFarrowings
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberFarrowingsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberFarrowings");
        
        /// <summary>
        /// Holds View Property description for the FarrowingAverageParity
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> FarrowingAverageParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("FarrowingAverageParity");
        
        /// <summary>
        /// Holds View Property description for the FarrowingFirstParityAverageAge
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> FarrowingFirstParityAverageAgeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("FarrowingFirstParityAverageAge");
        
        /// <summary>
        /// Holds View Property description for the FarrowingParityAverageAge
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> FarrowingParityAverageAgeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("FarrowingParityAverageAge");
        
        /// <summary>
        /// Holds View Property description for the AveragePregnancyDuration
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AveragePregnancyDurationProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AveragePregnancyDuration");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalFarrowingFarrowing
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalFarrowingFarrowingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalFarrowingFarrowing");
        
        /// <summary>
        /// Holds View Property description for the AverageIntervalFarrowingFarrowing
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AverageIntervalFarrowingFarrowingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AverageIntervalFarrowingFarrowing");
        
        /// <summary>
        /// Holds View Property description for the FarrowingsOnCoveringsRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> FarrowingsOnCoveringsRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("FarrowingsOnCoveringsRate");
        
        /// <summary>
        /// Holds View Property description for the NumberLiveBorns
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberLiveBornsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberLiveBorns");
        
        /// <summary>
        /// Holds View Property description for the SexLiveBornsRecordingRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> SexLiveBornsRecordingRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("SexLiveBornsRecordingRate");
        
        /// <summary>
        /// Holds View Property description for the NumberMaleLiveBorns
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberMaleLiveBornsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberMaleLiveBorns");
        
        /// <summary>
        /// Holds View Property description for the NumberFemaleLiveBorns
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberFemaleLiveBornsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberFemaleLiveBorns");
        
        /// <summary>
        /// Holds View Property description for the NumberStillBorns
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberStillBornsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberStillBorns");
        
        /// <summary>
        /// Holds View Property description for the NumberTotalBorns
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberTotalBornsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberTotalBorns");
        
        /// <summary>
        /// Holds View Property description for the StillBornOnTotalBornRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> StillBornOnTotalBornRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("StillBornOnTotalBornRate");
        
        /// <summary>
        /// Holds View Property description for the MummifiedRecordingRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> MummifiedRecordingRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("MummifiedRecordingRate");
        
        /// <summary>
        /// Holds View Property description for the StatusMummifiedRecording
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>> StatusMummifiedRecordingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>>("StatusMummifiedRecording");
        
        /// <summary>
        /// Holds View Property description for the NumberMummies
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberMummiesProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberMummies");
        
        /// <summary>
        /// Holds View Property description for the NumberLiveBornPerFarrowing
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberLiveBornPerFarrowingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberLiveBornPerFarrowing");
        
        /// <summary>
        /// Holds View Property description for the NumberStillBornPerFarrowing
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberStillBornPerFarrowingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberStillBornPerFarrowing");
        
        /// <summary>
        /// Holds View Property description for the NumberTotalBornPerFarrowing
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberTotalBornPerFarrowingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberTotalBornPerFarrowing");
        
        /// <summary>
        /// Holds View Property description for the NumberMummifiedPerFarrowing
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberMummifiedPerFarrowingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberMummifiedPerFarrowing");
        
        /// <summary>
        /// Holds View Property description for the NumberTotalBornAndMummifiedPerFarrowing
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberTotalBornAndMummifiedPerFarrowingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberTotalBornAndMummifiedPerFarrowing");
        
        /// <summary>
        /// Holds View Property description for the LiveBornWeightRecordingRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> LiveBornWeightRecordingRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("LiveBornWeightRecordingRate");
        
        /// <summary>
        /// Holds View Property description for the LiveBornAverageWeight
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> LiveBornAverageWeightProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("LiveBornAverageWeight");
        
        /// <summary>
        /// Holds View Property description for the NumberWeanings
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberWeaningsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberWeanings");
        
        /// <summary>
        /// Holds View Property description for the NumberFirstParityWeanings
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberFirstParityWeaningsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberFirstParityWeanings");
        
        /// <summary>
        /// Holds View Property description for the FirstParityWeaningsRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> FirstParityWeaningsRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("FirstParityWeaningsRate");
        
        /// <summary>
        /// Holds View Property description for the RankNWeaningsRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> RankNWeaningsRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("RankNWeaningsRate");
        
        /// <summary>
        /// Holds View Property description for the NumberAdoptiveWeanings
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberAdoptiveWeaningsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberAdoptiveWeanings");
        
        /// <summary>
        /// Holds View Property description for the NumberArtificialWeanings
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberArtificialWeaningsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberArtificialWeanings");
        
        /// <summary>
        /// Holds View Property description for the WeaningAverageParity
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> WeaningAverageParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("WeaningAverageParity");
        
        /// <summary>
        /// Holds View Property description for the NumberTotalWeanedBy
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberTotalWeanedByProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberTotalWeanedBy");
        
        /// <summary>
        /// Holds View Property description for the NumberWeaningWeanedBy
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberWeaningWeanedByProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberWeaningWeanedBy");
        
        /// <summary>
        /// Holds View Property description for the WeaningWeanedByRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> WeaningWeanedByRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("WeaningWeanedByRate");
        
        /// <summary>
        /// Holds View Property description for the NumberAdoptiveWeaningWeanedBy
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberAdoptiveWeaningWeanedByProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberAdoptiveWeaningWeanedBy");
        
        /// <summary>
        /// Holds View Property description for the AdoptiveWeaningWeanedByRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningWeanedByRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AdoptiveWeaningWeanedByRate");
        
        /// <summary>
        /// Holds View Property description for the NumberArtificialWeaningWeanedBy
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberArtificialWeaningWeanedByProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberArtificialWeaningWeanedBy");
        
        /// <summary>
        /// Holds View Property description for the ArtificialWeaningWeanedByRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> ArtificialWeaningWeanedByRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("ArtificialWeaningWeanedByRate");
        
        /// <summary>
        /// Holds View Property description for the NumberTotalAdopted
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberTotalAdoptedProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberTotalAdopted");
        
        /// <summary>
        /// Holds View Property description for the NumberTotalRemoved
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberTotalRemovedProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberTotalRemoved");
        
        /// <summary>
        /// Holds View Property description for the AdoptedRemovedBalance
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> AdoptedRemovedBalanceProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("AdoptedRemovedBalance");
        
        /// <summary>
        /// Holds View Property description for the AdoptedRemovedBalanceOnWeanedByRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AdoptedRemovedBalanceOnWeanedByRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AdoptedRemovedBalanceOnWeanedByRate");
        
        /// <summary>
        /// Holds View Property description for the NumberTotalWeanedByPerWeaning
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberTotalWeanedByPerWeaningProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberTotalWeanedByPerWeaning");
        
        /// <summary>
        /// Holds View Property description for the NumberWeaningWeanedByPerWeaning
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberWeaningWeanedByPerWeaningProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberWeaningWeanedByPerWeaning");
        
        /// <summary>
        /// Holds View Property description for the NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> NumberAdoptiveWeaningWeanedByPerAdoptiveWeaningProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning");
        
        /// <summary>
        /// Holds View Property description for the TotalWeanedByAverageWeight
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> TotalWeanedByAverageWeightProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("TotalWeanedByAverageWeight");
        
        /// <summary>
        /// Holds View Property description for the TotalWeanedByAverageAge
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> TotalWeanedByAverageAgeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("TotalWeanedByAverageAge");
        
        /// <summary>
        /// Holds View Property description for the AverageLactationDuration
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AverageLactationDurationProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AverageLactationDuration");
        
        /// <summary>
        /// Holds View Property description for the LossPercentageOnLiveBorn
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> LossPercentageOnLiveBornProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("LossPercentageOnLiveBorn");
        
        /// <summary>
        /// Holds View Property description for the LossPercentageOnTotalBorn
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> LossPercentageOnTotalBornProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("LossPercentageOnTotalBorn");
        
        /// <summary>
        /// Holds View Property description for the LossPercentageArtificialWeaning
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> LossPercentageArtificialWeaningProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("LossPercentageArtificialWeaning");
        
        /// <summary>
        /// Holds View Property description for the CoveringRecordingRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> CoveringRecordingRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("CoveringRecordingRate");
        
        /// <summary>
        /// Holds View Property description for the StatusCoveringRecording
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>> StatusCoveringRecordingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<bool>>("StatusCoveringRecording");
        
        /// <summary>
        /// Holds View Property description for the NumberCoveringInUP
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberCoveringInUPProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberCoveringInUP");
        
        /// <summary>
        /// Holds View Property description for the NumberCoveringInUPRealQualified
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberCoveringInUPRealQualifiedProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberCoveringInUPRealQualified");
        
        /// <summary>
        /// Holds View Property description for the NumberCoveringInUPRealNotFertilizing
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberCoveringInUPRealNotFertilizingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberCoveringInUPRealNotFertilizing");
        
        /// <summary>
        /// Holds View Property description for the NumberCoveringInUPRealFertilizing
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberCoveringInUPRealFertilizingProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberCoveringInUPRealFertilizing");
        
        /// <summary>
        /// Holds View Property description for the FertilizingCoveringRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> FertilizingCoveringRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("FertilizingCoveringRate");
        
        /// <summary>
        /// Holds View Property description for the NumberShiftedCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberShiftedCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberShiftedCovering");
        
        /// <summary>
        /// Holds View Property description for the NumberShiftedFirstCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberShiftedFirstCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberShiftedFirstCovering");
        
        /// <summary>
        /// Holds View Property description for the NumberQualifiedShiftedFirstCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberQualifiedShiftedFirstCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberQualifiedShiftedFirstCovering");
        
        /// <summary>
        /// Holds View Property description for the NumberFertilizingShiftedFirstCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberFertilizingShiftedFirstCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberFertilizingShiftedFirstCovering");
        
        /// <summary>
        /// Holds View Property description for the FertilizingShiftedFirstCoveringRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> FertilizingShiftedFirstCoveringRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("FertilizingShiftedFirstCoveringRate");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFirstCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFirstCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFirstCovering");
        
        /// <summary>
        /// Holds View Property description for the AverageIntervalWeaningFirstCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AverageIntervalWeaningFirstCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AverageIntervalWeaningFirstCovering");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFirstCoveringRange1
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFirstCoveringRange1Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFirstCoveringRange1");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFirstCoveringRange2
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFirstCoveringRange2Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFirstCoveringRange2");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFirstCoveringRange3
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFirstCoveringRange3Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFirstCoveringRange3");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFertilizingCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFertilizingCovering");
        
        /// <summary>
        /// Holds View Property description for the AverageIntervalWeaningFertilizingCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AverageIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AverageIntervalWeaningFertilizingCovering");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFertilizingCoveringRange1
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFertilizingCoveringRange1Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFertilizingCoveringRange1");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFertilizingCoveringRange2
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFertilizingCoveringRange2Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFertilizingCoveringRange2");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFertilizingCoveringRange3
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFertilizingCoveringRange3Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFertilizingCoveringRange3");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFertilizingCoveringRange4
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFertilizingCoveringRange4Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFertilizingCoveringRange4");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFertilizingCoveringRange5
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFertilizingCoveringRange5Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFertilizingCoveringRange5");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalWeaningFertilizingCoveringRange6
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalWeaningFertilizingCoveringRange6Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalWeaningFertilizingCoveringRange6");
        
        /// <summary>
        /// Holds View Property description for the NumberEstimatedIntervalWeaningFertilizingCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberEstimatedIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberEstimatedIntervalWeaningFertilizingCovering");
        
        /// <summary>
        /// Holds View Property description for the AverageEstimatedIntervalWeaningFertilizingCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AverageEstimatedIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AverageEstimatedIntervalWeaningFertilizingCovering");
        
        /// <summary>
        /// Holds View Property description for the NumberIntervalEntryFirstCoveringFirstParity
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberIntervalEntryFirstCoveringFirstParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberIntervalEntryFirstCoveringFirstParity");
        
        /// <summary>
        /// Holds View Property description for the IntervalEntryFirstCoveringFirstParity
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> IntervalEntryFirstCoveringFirstParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("IntervalEntryFirstCoveringFirstParity");
        
        /// <summary>
        /// Holds View Property description for the FirstCoveringFirstParityAverageAge
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> FirstCoveringFirstParityAverageAgeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("FirstCoveringFirstParityAverageAge");
        
        /// <summary>
        /// Holds View Property description for the IntervalEntryFertilizingCoveringFirstParity
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> IntervalEntryFertilizingCoveringFirstParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("IntervalEntryFertilizingCoveringFirstParity");
        
        /// <summary>
        /// Holds View Property description for the FemalesEntryOutputBalance
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> FemalesEntryOutputBalanceProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("FemalesEntryOutputBalance");
        
        /// <summary>
        /// Holds View Property description for the NumberReformedFemales
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberReformedFemalesProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberReformedFemales");
        
        /// <summary>
        /// Holds View Property description for the NumberReformedFemalesOnEntry
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberReformedFemalesOnEntryProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberReformedFemalesOnEntry");
        
        /// <summary>
        /// Holds View Property description for the NumberReformedFemalesOnCovering
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberReformedFemalesOnCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberReformedFemalesOnCovering");
        
        /// <summary>
        /// Holds View Property description for the NumberReformedFemalesOnAbortion
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberReformedFemalesOnAbortionProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberReformedFemalesOnAbortion");
        
        /// <summary>
        /// Holds View Property description for the NumberReformedFemalesOnWeaning
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberReformedFemalesOnWeaningProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberReformedFemalesOnWeaning");
        
        /// <summary>
        /// Holds View Property description for the NumberSoldFemales
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberSoldFemalesProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberSoldFemales");
        
        /// <summary>
        /// Holds View Property description for the NumberDeadFemales
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberDeadFemalesProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberDeadFemales");
        
        /// <summary>
        /// Holds View Property description for the AnnualCullingRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AnnualCullingRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AnnualCullingRate");
        
        /// <summary>
        /// Holds View Property description for the AnnualSoldFemalesRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AnnualSoldFemalesRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AnnualSoldFemalesRate");
        
        /// <summary>
        /// Holds View Property description for the AnnualDeadFemalesRate
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AnnualDeadFemalesRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AnnualDeadFemalesRate");
        
        /// <summary>
        /// Holds View Property description for the NumberReformedGilts
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberReformedGiltsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberReformedGilts");
        
        /// <summary>
        /// Holds View Property description for the NumberDeadGilts
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberDeadGiltsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberDeadGilts");
        
        /// <summary>
        /// Holds View Property description for the NumberReformedSows
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberReformedSowsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberReformedSows");
        
        /// <summary>
        /// Holds View Property description for the NumberDeadSows
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberDeadSowsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberDeadSows");
        
        /// <summary>
        /// Holds View Property description for the ParityReformedFemales
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> ParityReformedFemalesProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("ParityReformedFemales");
        
        /// <summary>
        /// Holds View Property description for the AgeReformedFemales
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AgeReformedFemalesProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AgeReformedFemales");
        
        /// <summary>
        /// Holds View Property description for the ParitysNumberPerReformedSow
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> ParitysNumberPerReformedSowProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("ParitysNumberPerReformedSow");
        
        /// <summary>
        /// Holds View Property description for the AbortionsNumberPerReformedSow
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AbortionsNumberPerReformedSowProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AbortionsNumberPerReformedSow");
        
        /// <summary>
        /// Holds View Property description for the AverageIntervalWeaningOutput
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>> AverageIntervalWeaningOutputProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<decimal>>("AverageIntervalWeaningOutput");
        
        /// <summary>
        /// Holds View Property description for the NumberReformedMales
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>> NumberReformedMalesProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion, PeriodResultCriterionView, System.Nullable<int>>("NumberReformedMales");
    }
}
