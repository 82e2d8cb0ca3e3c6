using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    /// <summary>
    /// Summary description for PeriodResultCriterionView.
    /// </summary>
    public partial class PeriodResultCriterionView : Lanlavik.Windows.Data.EntityViewBase<PeriodResultCriterion>
    {
        /// <summary>
        /// Gets or sets the value of the property NumberCoveringInUP that is mapped to NumberCoveringInUPProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberCoveringInUP
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberCoveringInUPProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberCoveringInUPProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberCoveringInUPRealQualified that is mapped to NumberCoveringInUPRealQualifiedProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberCoveringInUPRealQualified
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberCoveringInUPRealQualifiedProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberCoveringInUPRealQualifiedProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberCoveringInUPRealNotFertilizing that is mapped to NumberCoveringInUPRealNotFertilizingProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberCoveringInUPRealNotFertilizing
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberCoveringInUPRealNotFertilizingProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberCoveringInUPRealNotFertilizingProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberCoveringInUPRealFertilizing that is mapped to NumberCoveringInUPRealFertilizingProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberCoveringInUPRealFertilizing
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberCoveringInUPRealFertilizingProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberCoveringInUPRealFertilizingProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property FertilizingCoveringRate that is mapped to FertilizingCoveringRateProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FertilizingCoveringRate
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FertilizingCoveringRateProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FertilizingCoveringRateProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberShiftedCovering that is mapped to NumberShiftedCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberShiftedCovering
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberShiftedCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberShiftedCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberShiftedFirstCovering that is mapped to NumberShiftedFirstCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberShiftedFirstCovering
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberShiftedFirstCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberShiftedFirstCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberQualifiedShiftedFirstCovering that is mapped to NumberQualifiedShiftedFirstCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberQualifiedShiftedFirstCovering
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberQualifiedShiftedFirstCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberQualifiedShiftedFirstCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberFertilizingShiftedFirstCovering that is mapped to NumberFertilizingShiftedFirstCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberFertilizingShiftedFirstCovering
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberFertilizingShiftedFirstCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberFertilizingShiftedFirstCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property FertilizingShiftedFirstCoveringRate that is mapped to FertilizingShiftedFirstCoveringRateProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FertilizingShiftedFirstCoveringRate
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FertilizingShiftedFirstCoveringRateProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FertilizingShiftedFirstCoveringRateProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFirstCovering that is mapped to NumberIntervalWeaningFirstCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFirstCovering
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFirstCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFirstCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property AverageIntervalWeaningFirstCovering that is mapped to AverageIntervalWeaningFirstCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalWeaningFirstCovering
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AverageIntervalWeaningFirstCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AverageIntervalWeaningFirstCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFirstCoveringRange1 that is mapped to NumberIntervalWeaningFirstCoveringRange1Property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFirstCoveringRange1
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFirstCoveringRange1Property);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFirstCoveringRange1Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFirstCoveringRange2 that is mapped to NumberIntervalWeaningFirstCoveringRange2Property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFirstCoveringRange2
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFirstCoveringRange2Property);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFirstCoveringRange2Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFirstCoveringRange3 that is mapped to NumberIntervalWeaningFirstCoveringRange3Property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFirstCoveringRange3
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFirstCoveringRange3Property);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFirstCoveringRange3Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFertilizingCovering that is mapped to NumberIntervalWeaningFertilizingCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFertilizingCovering
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property AverageIntervalWeaningFertilizingCovering that is mapped to AverageIntervalWeaningFertilizingCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalWeaningFertilizingCovering
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AverageIntervalWeaningFertilizingCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AverageIntervalWeaningFertilizingCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFertilizingCoveringRange1 that is mapped to NumberIntervalWeaningFertilizingCoveringRange1Property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFertilizingCoveringRange1
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange1Property);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange1Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFertilizingCoveringRange2 that is mapped to NumberIntervalWeaningFertilizingCoveringRange2Property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFertilizingCoveringRange2
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange2Property);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange2Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFertilizingCoveringRange3 that is mapped to NumberIntervalWeaningFertilizingCoveringRange3Property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFertilizingCoveringRange3
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange3Property);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange3Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFertilizingCoveringRange4 that is mapped to NumberIntervalWeaningFertilizingCoveringRange4Property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFertilizingCoveringRange4
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange4Property);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange4Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFertilizingCoveringRange5 that is mapped to NumberIntervalWeaningFertilizingCoveringRange5Property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFertilizingCoveringRange5
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange5Property);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange5Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalWeaningFertilizingCoveringRange6 that is mapped to NumberIntervalWeaningFertilizingCoveringRange6Property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalWeaningFertilizingCoveringRange6
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange6Property);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalWeaningFertilizingCoveringRange6Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberEstimatedIntervalWeaningFertilizingCovering that is mapped to NumberEstimatedIntervalWeaningFertilizingCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberEstimatedIntervalWeaningFertilizingCovering
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberEstimatedIntervalWeaningFertilizingCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberEstimatedIntervalWeaningFertilizingCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property AverageEstimatedIntervalWeaningFertilizingCovering that is mapped to AverageEstimatedIntervalWeaningFertilizingCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageEstimatedIntervalWeaningFertilizingCovering
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AverageEstimatedIntervalWeaningFertilizingCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AverageEstimatedIntervalWeaningFertilizingCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberIntervalEntryFirstCoveringFirstParity that is mapped to NumberIntervalEntryFirstCoveringFirstParityProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberIntervalEntryFirstCoveringFirstParity
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberIntervalEntryFirstCoveringFirstParityProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberIntervalEntryFirstCoveringFirstParityProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property IntervalEntryFirstCoveringFirstParity that is mapped to IntervalEntryFirstCoveringFirstParityProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalEntryFirstCoveringFirstParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(IntervalEntryFirstCoveringFirstParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(IntervalEntryFirstCoveringFirstParityProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property FirstCoveringFirstParityAverageAge that is mapped to FirstCoveringFirstParityAverageAgeProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FirstCoveringFirstParityAverageAge
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FirstCoveringFirstParityAverageAgeProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FirstCoveringFirstParityAverageAgeProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property IntervalEntryFertilizingCoveringFirstParity that is mapped to IntervalEntryFertilizingCoveringFirstParityProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalEntryFertilizingCoveringFirstParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(IntervalEntryFertilizingCoveringFirstParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(IntervalEntryFertilizingCoveringFirstParityProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property FemalesEntryOutputBalance that is mapped to FemalesEntryOutputBalanceProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FemalesEntryOutputBalance
        {
            get
            {
                return GetValue<System.Nullable<int>>(FemalesEntryOutputBalanceProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(FemalesEntryOutputBalanceProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberReformedFemales that is mapped to NumberReformedFemalesProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberReformedFemales
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberReformedFemalesProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberReformedFemalesProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberReformedFemalesOnEntry that is mapped to NumberReformedFemalesOnEntryProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberReformedFemalesOnEntry
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberReformedFemalesOnEntryProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberReformedFemalesOnEntryProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberReformedFemalesOnCovering that is mapped to NumberReformedFemalesOnCoveringProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberReformedFemalesOnCovering
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberReformedFemalesOnCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberReformedFemalesOnCoveringProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberReformedFemalesOnAbortion that is mapped to NumberReformedFemalesOnAbortionProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberReformedFemalesOnAbortion
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberReformedFemalesOnAbortionProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberReformedFemalesOnAbortionProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberReformedFemalesOnWeaning that is mapped to NumberReformedFemalesOnWeaningProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberReformedFemalesOnWeaning
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberReformedFemalesOnWeaningProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberReformedFemalesOnWeaningProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberSoldFemales that is mapped to NumberSoldFemalesProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberSoldFemales
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberSoldFemalesProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberSoldFemalesProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberDeadFemales that is mapped to NumberDeadFemalesProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberDeadFemales
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberDeadFemalesProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberDeadFemalesProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property AnnualCullingRate that is mapped to AnnualCullingRateProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AnnualCullingRate
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AnnualCullingRateProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AnnualCullingRateProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property AnnualSoldFemalesRate that is mapped to AnnualSoldFemalesRateProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AnnualSoldFemalesRate
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AnnualSoldFemalesRateProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AnnualSoldFemalesRateProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property AnnualDeadFemalesRate that is mapped to AnnualDeadFemalesRateProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AnnualDeadFemalesRate
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AnnualDeadFemalesRateProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AnnualDeadFemalesRateProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberReformedGilts that is mapped to NumberReformedGiltsProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberReformedGilts
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberReformedGiltsProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberReformedGiltsProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberDeadGilts that is mapped to NumberDeadGiltsProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberDeadGilts
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberDeadGiltsProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberDeadGiltsProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberReformedSows that is mapped to NumberReformedSowsProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberReformedSows
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberReformedSowsProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberReformedSowsProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property NumberDeadSows that is mapped to NumberDeadSowsProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NumberDeadSows
        {
            get
            {
                return GetValue<System.Nullable<int>>(NumberDeadSowsProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(NumberDeadSowsProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the value of the property ParityReformedFemales that is mapped to ParityReformedFemalesProperty.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> ParityReformedFemales
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(ParityReformedFemalesProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(ParityReformedFemalesProperty, value);
            }
        }
    }
}
