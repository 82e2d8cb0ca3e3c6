using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ComponentModel;
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    public partial class PeriodResultCriterionView : EntityViewBase<PeriodResultCriterion>
    {

        public CollectivePeriodResultProductionUnit ProductionUnit
        {
            get
            {
                CollectivePeriodResultProductionUnit productionUnit = new CollectivePeriodResultProductionUnit();
                if (ProductionUnitId != null)
                {
                    productionUnit = this.Module.InstanceFor<CollectivePeriodResultProductionUnitDataProvider>(CollectivePeriodResultProductionUnitDataProvider.Description).LoadCollectivePeriodResultProductionUnit((Guid)ProductionUnitId);
                    if (productionUnit.ProductionInitId.IsNullOrEmpty())
                    {
                        NavigationContext ctx = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                        this.Module.InstanceFor<CollectivePeriodResultProductionUnitDataProvider>(CollectivePeriodResultProductionUnitDataProvider.Description).LoadCollectivePeriodResultProductionUnits(ctx.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);
                        productionUnit = this.Module.InstanceFor<CollectivePeriodResultProductionUnitDataProvider>(CollectivePeriodResultProductionUnitDataProvider.Description).LoadCollectivePeriodResultProductionUnit((Guid)ProductionUnitId);
                    }
                }

                return productionUnit;
            }
        }

        public string ProductionUnitActivitiesLabel
        {
            get
            {
                string label = string.Empty;
                if (!this.ProductionUnit.ProductionUnitActivities.IsNullOrEmpty())
                {
                    foreach (ProductionUnitActivity activity in this.ProductionUnit.ProductionUnitActivities)
                    {
                        label += ";" + activity.GetResourceString();
                    }
                    label = label.Substring(1);
                }
                return label;
            }
        }

        public string ProductionUnitSpecializationLabel
        {
            get
            {
                if (!this.ProductionUnit.ProductionUnitSpecialization.HasValue)
                {
                    return string.Empty;
                }

                return this.ProductionUnit.ProductionUnitSpecialization.GetResourceString();
            }
        }

        public string FarmActivityLabel
        {
            get
            {
                if (!this.ProductionUnit.FarmActivity.HasValue)
                {
                    return string.Empty;
                }

                return this.ProductionUnit.FarmActivity.GetResourceString();
            }
        }

        public DateTimeInterval Period
        {
            get;
            set;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<global::System.Guid> ProductionUnitId
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.Guid>>(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.Guid>>(ProductionUnitIdProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<global::System.DateTime> StartDate
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.DateTime>>(StartDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.DateTime>>(StartDateProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<global::System.DateTime> EndDate
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.DateTime>>(EndDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.DateTime>>(EndDateProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Classe
        {
            get
            {
                return this.GetValue<string>(ClasseProperty);
            }
            set
            {
                this.SetValue<string>(ClasseProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberEntriesFemale
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NumberEntriesFemaleProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NumberEntriesFemaleProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberEntriesGilt
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NumberEntriesGiltProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NumberEntriesGiltProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberEntriesSow
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NumberEntriesSowProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NumberEntriesSowProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AnnualTurnoverRate
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AnnualTurnoverRateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(AnnualTurnoverRateProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberOfFemalesPresent
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberOfFemalesPresentProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberOfFemalesPresentProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberOfUnproductiveDaysPerSow
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberOfUnproductiveDaysPerSowProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberOfUnproductiveDaysPerSowProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberOfUnproductiveDaysPerSowPerYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberOfUnproductiveDaysPerSowPerYearProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberOfUnproductiveDaysPerSowPerYearProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberOfUnproductiveDaysPerWeaning
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberOfUnproductiveDaysPerWeaningProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberOfUnproductiveDaysPerWeaningProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> StatusNumberOfSowsInProduction
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(StatusNumberOfSowsInProductionProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(StatusNumberOfSowsInProductionProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberOfSowsInProduction
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberOfSowsInProductionProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberOfSowsInProductionProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> SowsInProductionOnFemalesPresentRate
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(SowsInProductionOnFemalesPresentRateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(SowsInProductionOnFemalesPresentRateProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberOfGiltsPresent
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberOfGiltsPresentProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberOfGiltsPresentProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberEntriesMale
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NumberEntriesMaleProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NumberEntriesMaleProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberOfMalesPresent
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberOfMalesPresentProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberOfMalesPresentProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> StatusNumberWeanedByPerProductiveSowPerYear
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(StatusNumberWeanedByPerProductiveSowPerYearProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(StatusNumberWeanedByPerProductiveSowPerYearProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberWeanedByPerProductiveSowPerYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberWeanedByPerProductiveSowPerYearProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberWeanedByPerProductiveSowPerYearProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberWeaningsPerProductiveSowPerYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberWeaningsPerProductiveSowPerYearProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberWeaningsPerProductiveSowPerYearProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> StatusNumberWeanedByPerPresentSowPerYear
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(StatusNumberWeanedByPerPresentSowPerYearProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(StatusNumberWeanedByPerPresentSowPerYearProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberWeanedByPerPresentSowPerYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberWeanedByPerPresentSowPerYearProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberWeanedByPerPresentSowPerYearProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> StatusNumberWeanedByPerSowInProductionPerYear
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(StatusNumberWeanedByPerSowInProductionPerYearProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(StatusNumberWeanedByPerSowInProductionPerYearProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberWeanedByPerSowInProductionPerYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberWeanedByPerSowInProductionPerYearProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberWeanedByPerSowInProductionPerYearProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberWeaningsPerSowInProductionPerYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberWeaningsPerSowInProductionPerYearProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberWeaningsPerSowInProductionPerYearProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberEarlyAbortions
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NumberEarlyAbortionsProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NumberEarlyAbortionsProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberRuntsPerEarlyAbortion
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberRuntsPerEarlyAbortionProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberRuntsPerEarlyAbortionProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberLateAbortions
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NumberLateAbortionsProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NumberLateAbortionsProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberRuntsPerLateAbortion
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberRuntsPerLateAbortionProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberRuntsPerLateAbortionProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberAbortions
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NumberAbortionsProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NumberAbortionsProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> NumberRuntsPerAbortion
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(NumberRuntsPerAbortionProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(NumberRuntsPerAbortionProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberFarrowings
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NumberFarrowingsProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NumberFarrowingsProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingAverageParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingAverageParityProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingAverageParityProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingFirstParityAverageAge
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingFirstParityAverageAgeProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingFirstParityAverageAgeProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingParityAverageAge
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingParityAverageAgeProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingParityAverageAgeProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AveragePregnancyDuration
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AveragePregnancyDurationProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(AveragePregnancyDurationProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalFarrowingFarrowing
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NumberIntervalFarrowingFarrowingProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NumberIntervalFarrowingFarrowingProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalFarrowingFarrowing
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AverageIntervalFarrowingFarrowingProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(AverageIntervalFarrowingFarrowingProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingsOnCoveringsRate
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingsOnCoveringsRateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingsOnCoveringsRateProperty, value);
            }
        }
        
    }
}
